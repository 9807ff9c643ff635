/*
 * Declares sign-in token access. Setters choose what to request: auth code, email, ID token,
 * scopes, account, web client ID and hidden popups. FetchTokens reports an integer result, and
 * getters return the email, auth code and ID token.
 */
using System;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
    internal delegate void ReportProgress(string id, double progress,
        Action<bool> callback);
    
    internal interface TokenClient
    {

        string GetEmail();

        string GetAuthCode();

        string GetIdToken();

        void GetAnotherServerAuthCode(bool reAuthenticateIfNeeded, Action<string> callback);

        void Signout();

        void SetRequestAuthCode(bool flag,
            bool forceRefresh);

        void SetRequestEmail(bool flag);

        void SetRequestIdToken(bool flag);

        void SetWebClientId(String webClientId);

        void SetAccountName(String accountName);

        void AddOauthScopes(String[] scopes);

        void SetHidePopups(bool flag);

        bool NeedsToRun();

        void FetchTokens(Action<int> callback);
    }
}
