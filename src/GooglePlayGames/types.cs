/*
 * Delegate type that reports a double progress for an id, with a bool callback.
 */
namespace GooglePlayGames {

  internal delegate void ReportProgress(string id, double progress,
      System.Action<bool> callback);
}
