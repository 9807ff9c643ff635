/*
 * Declares platform glue with four calls: build a platform configuration from client settings,
 * create a TokenClient, load player stats through a status-and-stats callback, and set popup
 * gravity.
 */
using System;
using GooglePlayGames.BasicApi;
using UnityEngine;


namespace GooglePlayGames
{
    internal interface IClientImpl
    {
        Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration(
            PlayGamesClientConfiguration clientConfig);

        TokenClient CreateTokenClient(bool reset);

        void GetPlayerStats(IntPtr apiClientPtr, Action<CommonStatusCodes, PlayerStats> callback);

        void SetGravityForPopups(IntPtr apiClient, Gravity gravity);
    }
}
