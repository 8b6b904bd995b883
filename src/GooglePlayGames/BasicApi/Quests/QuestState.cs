namespace GooglePlayGames.BasicApi.Quests {
  /// <summary>
  /// Values start at 1. Expired and Failed both cover quests not completed in time, so check both
  /// when testing for an unfinished quest.
  /// </summary>
  public enum QuestState {
    /// <summary>
    /// A quest that hasn't started being open for acceptance yet.
    /// </summary>
    Upcoming = 1,

    /// <summary>
    /// A quest that is open for acceptance.
    /// </summary>
    Open = 2,

    /// <summary>
    /// A quest the player has accepted.
    /// </summary>
    Accepted = 3,

    /// <summary>
    /// A quest the player has succesfuly completed.
    /// </summary>
    Completed = 4,

    /// <summary>
    /// A quest that is expired and cannot be accepted anymore. This includes
    /// quests the player has not completed in time.
    /// </summary>
    Expired = 5,

    /// <summary>
    /// A quest the player has not completed in time or permial failure for that
    /// quest.
    /// </summary>
    Failed = 6,
  }
}
