/*
 * Fixed ways to pick between conflicting saves: longest playtime, original, or unmerged.
 */
namespace GooglePlayGames.BasicApi.SavedGame {
  public enum ConflictResolutionStrategy {
    UseLongestPlaytime,
    UseOriginal,
    UseUnmerged
  }
}
