/*
 * Read-only metadata for a saved game: open flag, file name, description, cover URL, time played
 * and last modified time.
 */
namespace GooglePlayGames.BasicApi.SavedGame {
  using System;

  public interface ISavedGameMetadata {
    bool IsOpen { get; }

    string Filename { get; }

    string Description { get; }

    string CoverImageURL { get; }

    TimeSpan TotalTimePlayed { get; }

    DateTime LastModifiedTimestamp { get; }
  }
}
