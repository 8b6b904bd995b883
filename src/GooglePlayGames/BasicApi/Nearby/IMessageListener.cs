/*
 * Listener that receives endpoint messages with a reliability flag, and notices of endpoint
 * disconnects.
 */
namespace GooglePlayGames.BasicApi.Nearby {
  public interface IMessageListener {
    void OnMessageReceived(string remoteEndpointId, byte[] data,
        bool isReliableMessage);

    void OnRemoteEndpointDisconnected(string remoteEndpointId);
  }
}
