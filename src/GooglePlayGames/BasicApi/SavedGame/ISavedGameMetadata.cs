/*
 * Read-only description of one saved game: its open state, naming and cover image, accumulated
 * play time and last modification time.
 */
using System;
using GooglePlayGames.Native;

namespace GooglePlayGames.BasicApi.SavedGame
{
    public interface ISavedGameMetadata
    {
        bool IsOpen { get; }
        string Filename { get; }
        string Description { get; }
        string CoverImageURL { get; }
        TimeSpan TotalTimePlayed { get; }
        DateTime LastModifiedTimestamp { get; }
    }
}
