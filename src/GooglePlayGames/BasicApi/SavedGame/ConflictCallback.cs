/*
 * Callback that hands a resolver the metadata and data of both conflicting saved games.
 */
namespace GooglePlayGames.BasicApi.SavedGame {
  public delegate void ConflictCallback(IConflictResolver resolver,
      ISavedGameMetadata original, byte[] originalData,
      ISavedGameMetadata unmerged, byte[] unmergedData);
}
