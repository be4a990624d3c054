// Stand-in for the Google Play Games plugin for Unity (GooglePlayGames.BasicApi.Multiplayer, real-time
// multiplayer of the old 0.9.x API): no opponent is ever found, so a room's setup never completes; leaving
// a room still being set up answers OnRoomConnected(false), as the plugin does; there are no invitations;
// messages reach no one.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation
    {
        /// <summary>
        /// This stub's InvType has no members, unlike the plugin's, which names real-time and
        /// turn-based invitations.
        /// </summary>
        public enum InvType
        {
        }

        public string InvitationId { get; private set; }
        public InvType InvitationType { get; private set; }
        public Participant Inviter { get; private set; }
    }

    public class Participant
    {
        internal Participant(string displayName, string participantId)
        {
            DisplayName = displayName;
            ParticipantId = participantId;
        }

        public string DisplayName { get; private set; }
        public string ParticipantId { get; private set; }
    }

    public interface RealTimeMultiplayerListener
    {
        void OnRoomSetupProgress(float percent);
        void OnRoomConnected(bool success);
    }

    public interface IRealTimeMultiplayerClient
    {
        void CreateQuickGame(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener);
        void CreateWithInvitationScreen(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener);
        void AcceptFromInbox(RealTimeMultiplayerListener listener);
        void AcceptInvitation(string invitationId, RealTimeMultiplayerListener listener);
        void DeclineInvitation(string invitationId);
        void GetAllInvitations(Action<Invitation[]> callback);
        void SendMessageToAll(bool reliable, byte[] data);
        void SendMessage(bool reliable, string participantId, byte[] data);
        Participant GetSelf();
        List<Participant> GetConnectedParticipants();
        void LeaveRoom();
    }
}

namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi.Multiplayer;

    class RealTimeMultiplayerClient : IRealTimeMultiplayerClient
    {
        readonly PlayGamesLocalUser mLocalUser;
        // The listener of the room being set up; null when there is no room.
        RealTimeMultiplayerListener mRoomListener;

        internal RealTimeMultiplayerClient(PlayGamesLocalUser localUser)
        {
            mLocalUser = localUser;
        }

        public void CreateQuickGame(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener)
        {
            Debug.Log("[Play Games] quick game " + minOpponents + ".." + maxOpponents + " opponents, variant " + variant + ": waiting for an opponent");
            mRoomListener = listener;
            listener.OnRoomSetupProgress(0f);
        }

        public void CreateWithInvitationScreen(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener)
        {
            // No invitation screen is shown in this stub. The call acts as a quick game with the
            // same counts, unlike the plugin, which first lets the player pick opponents.
            CreateQuickGame(minOpponents, maxOpponents, variant, listener);
        }

        public void AcceptFromInbox(RealTimeMultiplayerListener listener)
        {
            Debug.Log("[Play Games] invitation inbox is empty");
            listener.OnRoomConnected(false);
        }

        public void AcceptInvitation(string invitationId, RealTimeMultiplayerListener listener)
        {
            Debug.Log("[Play Games] no invitation " + invitationId);
            listener.OnRoomConnected(false);
        }

        public void DeclineInvitation(string invitationId)
        {
            Debug.Log("[Play Games] no invitation " + invitationId);
        }

        public void GetAllInvitations(Action<Invitation[]> callback)
        {
            callback(new Invitation[0]);
        }

        public void SendMessageToAll(bool reliable, byte[] data)
        {
        }

        public void SendMessage(bool reliable, string participantId, byte[] data)
        {
        }

        public Participant GetSelf()
        {
            return new Participant(mLocalUser.userName, "p_" + mLocalUser.id);
        }

        public List<Participant> GetConnectedParticipants()
        {
            return new List<Participant> { GetSelf() };
        }

        public void LeaveRoom()
        {
            if (mRoomListener == null)
                return;
            RealTimeMultiplayerListener listener = mRoomListener;
            mRoomListener = null;
            Debug.Log("[Play Games] left the room before it was set up");
            listener.OnRoomConnected(false);
        }
    }
}
