namespace GooglePlayGames.BasicApi.Quests {
  /// <summary>
  /// Values start at 1, so a default zero is not a valid state.
  /// </summary>
  public enum MilestoneState {
    NotStarted = 1,
    NotCompleted = 2,
    /// <summary>
    /// The quest is completed but has not been claimed.
    /// </summary>
    CompletedNotClaimed = 3,
    /// <summary>
    /// The quest milestone has been claimed.
    /// </summary>
    Claimed = 4
  }
}
