/*
 * Delegate for reporting achievement progress by id, which signals completion through a bool
 * callback.
 */
using System;

namespace GooglePlayGames
{
    internal delegate void ReportProgress(string id, double progress, System.Action<bool> callback);
}
