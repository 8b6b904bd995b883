/*
 * Whether a read may use cached data or must query the network.
 */
namespace GooglePlayGames.BasicApi {
  public enum DataSource {
    ReadCacheOrNetwork,
    ReadNetworkOnly
  }
}
