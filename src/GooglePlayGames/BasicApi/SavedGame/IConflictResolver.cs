/*
 * Resolves a save conflict when it is given the chosen metadata.
 */
namespace GooglePlayGames.BasicApi.SavedGame {
  public interface IConflictResolver {
    void ChooseMetadata(ISavedGameMetadata chosenMetadata);

  }
}
