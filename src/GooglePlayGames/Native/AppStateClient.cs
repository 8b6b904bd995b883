/*
 * Internal client that writes or loads a slot's byte data and reports to a listener.
 */
namespace GooglePlayGames.Native {
  using GooglePlayGames.BasicApi;

  internal interface AppStateClient {
    void UpdateState(int slot, byte[] data, OnStateLoadedListener listener);

    void LoadState(int slot, OnStateLoadedListener listener);
  }
}
