namespace GooglePlayGames.BasicApi.SavedGame {
  /// <summary>
  /// Positive values are normal outcomes, including the user closing the UI; negative values are
  /// errors.
  /// </summary>
  public enum SelectUIStatus {
    // User selected a game
    SavedGameSelected = 1,
    // User closed the selection UI without selecting a game.
    UserClosedUI = 2,
    // Internal error occurred while processing request.
    InternalError = -1,
    // Timeout occured while trying to communicate with server.
    TimeoutError = -2,
    // Authentication error occurred while processing request.
    AuthenticationError = -3,
    // Invalid inputs to request.
    BadInputError = -4,
  }
}
