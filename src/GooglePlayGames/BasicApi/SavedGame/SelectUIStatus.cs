/*
 * Result codes for the saved-game selection screen: positive when the user picks a game or closes
 * the screen, negative for each failure kind.
 */
using GooglePlayGames.BasicApi;
using GooglePlayGames.Native;

namespace GooglePlayGames.BasicApi.SavedGame
{
    public enum SelectUIStatus
    {
        SavedGameSelected = 1,  // DO NOT USE 0
        UserClosedUI = 2,
        InternalError = -1,
        TimeoutError = -2,
        AuthenticationError = -3,
        BadInputError = -4,
    }
}
