/*
 * Internal signature for reporting progress on an identified item, with a bool callback.
 */
using System;
using GooglePlayGames;

namespace GooglePlayGames
{
    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
