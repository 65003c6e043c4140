/*
 * Internal client hooks: build the platform configuration and a token client, and fetch player
 * stats, reported as a status code plus stats.
 */
using System;

namespace GooglePlayGames
{
    interface IClientImpl
    {
        GooglePlayGames.Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration();

        TokenClient
        CreateTokenClient(bool reset);

        void
        GetPlayerStats(IntPtr apiClient, Action<GooglePlayGames.BasicApi.CommonStatusCodes, PlayGamesLocalUser.PlayerStats> callback);
    }
}
