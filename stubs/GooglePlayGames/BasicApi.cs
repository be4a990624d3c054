// Stand-in for the Google Play Games plugin for Unity (GooglePlayGames.BasicApi, old 0.9.x API): the client
// configuration and its builder, and the data source of saved-game requests.
using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi
{
    public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);

    public enum DataSource
    {
        ReadCacheOrNetwork
    }

    public struct PlayGamesClientConfiguration
    {
        public class Builder
        {
            public Builder EnableSavedGames()
            {
                return this;
            }

            public Builder WithInvitationDelegate(InvitationReceivedDelegate invitationDelegate)
            {
                return this;
            }

            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration();
            }
        }
    }
}
