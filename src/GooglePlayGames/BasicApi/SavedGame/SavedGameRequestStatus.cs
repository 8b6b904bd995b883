namespace GooglePlayGames.BasicApi.SavedGame {
  /// <summary>
  /// Success is 1 and every error is negative, so a positive status means success.
  /// </summary>
  public enum SavedGameRequestStatus {
    // Success
    Success = 1,
    // Timeout occured while trying to communicate with server.
    TimeoutError = -1,
    // Internal error occurred while processing request.
    InternalError = -2,
    // Authentication error occurred while processing request.
    AuthenticationError = -3,
    // Invalid inputs to request.
    BadInputError = -4,
  }
}
