/*
 * Listener that is told when an endpoint is found, or lost by its id.
 */
namespace GooglePlayGames.BasicApi.Nearby {
  public interface IDiscoveryListener {
    void OnEndpointFound(EndpointDetails discoveredEndpoint);

    void OnEndpointLost(string lostEndpointId);
  }
}
