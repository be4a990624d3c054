/*
 * Wraps Google Play Games real-time multiplayer behind one shared listener: callers start
 * matchmaking or accept invitations, and the platform then calls the listener methods here. Room
 * callbacks update isMatchingNow, isConnected, MySelf and ConnectedPlayers and raise OnConnected,
 * OnMatchMakingCancel, OnConnectionLost or OnConnectionClose. Incoming byte messages are parsed
 * into Packet.Request objects and queued, and game code polls isMessageExist and takes them one by
 * one with GetReceivedRequest. Log prefixes each message, writes it to the Unity console and
 * forwards it to LogSet.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Jewel.Net
{
	public class RTMP_Manager : GooglePlayGames.BasicApi.Multiplayer.RealTimeMultiplayerListener
	{
		public GooglePlayGames.BasicApi.Multiplayer.Participant MySelf { get; private set; }
		/// <summary>
		/// Keyed by ParticipantId; filled when a room connects, entries removed as participants
		/// leave, emptied by ClearConnectionData.
		/// </summary>
		public Dictionary<string, GooglePlayGames.BasicApi.Multiplayer.Participant> ConnectedPlayers
			= new Dictionary<string, GooglePlayGames.BasicApi.Multiplayer.Participant>();

		/// <summary>
		/// Set to the first invitation seen by a GetAllInvitations callback, and only while it is
		/// still null.
		/// </summary>
		GooglePlayGames.BasicApi.Multiplayer.Invitation mFirstInvite;
		/// <summary>
		/// Holds an invitation that arrived without auto-accept.
		/// </summary>
		GooglePlayGames.BasicApi.Multiplayer.Invitation mIncomingInvitation;
		public event Action<GooglePlayGames.BasicApi.Multiplayer.Invitation> InvitationReceived;

		/// <summary>
		/// Filled by OnRealTimeMessageReceived and drained in arrival order by GetReceivedRequest.
		/// </summary>
		Queue<Packet.Request> ReceivedRequests
			= new Queue<Packet.Request>();

		/// <summary>
		/// Nested holder for the single instance; the private constructor keeps other code from
		/// creating more.
		/// </summary>
		static class Instance
		{
			internal static readonly RTMP_Manager value = new RTMP_Manager( );
		}

		public static RTMP_Manager instance
		{
			get { return Instance.value; }
		}


		public bool isConnected { get; private set; }
		public bool isMatchingNow { get; private set; }
		public bool isMessageExist { get { return ReceivedRequests.Count > 0; } }


		public event Action OnConnected;
		public event Action OnMatchMakingCancel;
		public event Action OnConnectionLost;
		public event Action OnConnectionClose;


		RTMP_Manager( ) { }


		readonly string LogFormat = "[RTMP Manager] : {0}\n";

		/// <summary>
		/// Leaves isMatchingNow untouched; only OnRoomSetupProgress and OnRoomConnected change it.
		/// </summary>
		void ClearConnectionData( )
		{
			isConnected = false;
			MySelf = null;
			ConnectedPlayers.Clear( );
			ReceivedRequests.Clear( );
		}

		public void ClearReceivedRequests( )
		{
			ReceivedRequests.Clear( );
		}

		#region Match Making

		/// <summary>
		/// One opponent on each bound means rooms of exactly two players; CreateQuickGame passes
		/// the same 1 and 1 directly.
		/// </summary>
		const int MinOpponents = 1;
		const int MaxOpponents = 1;

		public void CreateQuickGame( uint variant )
		{
			Log( "Create Quick Game" );
			// Only this entry point checks that the platform and its RealTime client exist before
			// calling.
			if ( GooglePlayGames.PlayGamesPlatform.Instance != null
				&& GooglePlayGames.PlayGamesPlatform.Instance.RealTime != null )
			{
				GooglePlayGames.PlayGamesPlatform.Instance.RealTime.CreateQuickGame( 1, 1, variant, this );
			}
		}

		public void CreateWithInvitationScreen( uint variant )
		{
			GooglePlayGames.PlayGamesPlatform.Instance.RealTime
				.CreateWithInvitationScreen( MinOpponents, MaxOpponents, variant, this );
		}
		#endregion

		#region Invitation

		public void AcceptFromInbox( )
		{
			GooglePlayGames.PlayGamesPlatform.Instance.RealTime.AcceptFromInbox( this );
		}

		public void AcceptInvitation( GooglePlayGames.BasicApi.Multiplayer.Invitation invitation )
		{
			GooglePlayGames.PlayGamesPlatform.Instance.RealTime.AcceptInvitation( invitation.InvitationId, this );
		}

		public void DeclineInvitation( GooglePlayGames.BasicApi.Multiplayer.Invitation invitation )
		{
			GooglePlayGames.PlayGamesPlatform.Instance.RealTime.DeclineInvitation( invitation.InvitationId );
		}

		public void GetAllInvitations( Action<GooglePlayGames.BasicApi.Multiplayer.Invitation[]> callback )
		{
			// Logs each invitation's id, type and inviter, and records the first one into
			// mFirstInvite.
			Action<GooglePlayGames.BasicApi.Multiplayer.Invitation[]> GetAllInvitationsCallback = ( invites ) =>
			{
				Log( "Got " + invites.Length + " invites" );
				string data = string.Empty;

				foreach ( var iter in invites )
				{
					data += string.Format( " {0}({1}) form {2}\n", iter.InvitationId, iter.InvitationType, iter.Inviter );

					if ( mFirstInvite == null )
					{
						mFirstInvite = iter;
					}
				}
				Log( data );
			};
			// Combining delegates runs the caller's callback first, then this logging one; a null
			// callback leaves only the logging delegate.
			callback += GetAllInvitationsCallback;
			GooglePlayGames.PlayGamesPlatform.Instance.RealTime.GetAllInvitations( callback );
		}

		#endregion

		#region Real time listener implementation

		#region Setup

		public void OnInvitationReceived( GooglePlayGames.BasicApi.Multiplayer.Invitation invitation, bool shouldAutoAccept )
		{
			Log( "OnInvitationReceived" );

			// An auto-accepted invitation is joined at once; otherwise it is kept for a later
			// decision, and subscribers are told in both cases.
			if ( shouldAutoAccept )
				AcceptInvitation( invitation );
			else
				mIncomingInvitation = invitation;

			if ( InvitationReceived != null )
				InvitationReceived( invitation );
		}

		#endregion

		#region Send And Receive

		public void SendMessage( byte[] data, string participantID = null, bool reliable = true )
		{
			// A null or empty id sends to all participants; any other id sends to that participant
			// only.
			if ( string.IsNullOrEmpty( participantID ) )
			{
				GooglePlayGames.PlayGamesPlatform.Instance.RealTime.SendMessageToAll( reliable, data );
			}
			else
			{
				GooglePlayGames.PlayGamesPlatform.Instance.RealTime.SendMessage( reliable, participantID, data );
			}
		}

		public void OnRealTimeMessageReceived( bool isReliable, string senderId, byte[] data )
		{
			var request = Packet.Request.ParseFrom( data );

			// Every message is queued, heartbeats included; only non-heartbeat op codes are
			// logged, to keep the log readable.
			ReceivedRequests.Enqueue( request );

			if ( request.OperatorCode != Packet.OpCodes.kHeartBeat )
			{
				Log( string.Format( "Received. data : {0}", request.OperatorCode ) );
			}
		}

		#endregion

		#endregion

		#region Event Listener

		public event Action<string> LogSet;

		public void Log( string log )
		{
			// Example: "Create Quick Game" becomes "[RTMP Manager] : Create Quick Game" followed
			// by a newline.
			var logString = string.Format( LogFormat, log );
			Debug.Log( logString );
			if ( LogSet != null )
			{
				LogSet( logString );
			}
		}


		//=========================================================
		// RTMP Listner

		public void LeaveRoom( )
		{
			GooglePlayGames.PlayGamesPlatform.Instance.RealTime.LeaveRoom( );
		}

		public void OnRoomSetupProgress( float percent )
		{
			Log( "OnRoomSetupProgress" );
			// Room setup progress marks matchmaking as running until OnRoomConnected resets it.
			isMatchingNow = true;
		}

		public void OnRoomConnected( bool success )
		{
			// Drops anything queued before this room's connection so the new match starts from an
			// empty queue.
			ReceivedRequests.Clear( );

			Log( "OnRoomConnected : " + success );
			isMatchingNow = false;

			if ( success )
			{
				isConnected = true;

				MySelf = GooglePlayGames.PlayGamesPlatform.Instance.RealTime.GetSelf( );
				Log( "MyParticipant ID : " + MySelf.ParticipantId );

				// save connected players
				foreach ( var participant
					in GooglePlayGames.PlayGamesPlatform.Instance.RealTime.GetConnectedParticipants( ) )
				{
					ConnectedPlayers.Add( participant.ParticipantId, participant );
				}

				if ( OnConnected != null )
				{
					OnConnected( );
				}
			}
			else
			{
				if ( OnMatchMakingCancel != null )
				{
					OnMatchMakingCancel( );
				}
			}
		}

		public void OnLeftRoom( )
		{
			Log( "OnLeftRoom" );

			// Resets connection state before raising OnConnectionClose, so handlers already see
			// isConnected false.
			ClearConnectionData( );

			if ( OnConnectionClose != null )
			{
				OnConnectionClose( );
			}
		}

		public void OnParticipantLeft( GooglePlayGames.BasicApi.Multiplayer.Participant participant )
		{
			Log( string.Format( "participant({0}) is left.", participant.DisplayName ) );

			if ( ConnectedPlayers.ContainsKey( participant.ParticipantId ) )
			{
				ConnectedPlayers.Remove( participant.ParticipantId );
			}
		}

		public void OnPeersConnected( string[] participantIds )
		{
			Log( "OnPeersConnected" );
		}

		public void OnPeersDisconnected( string[] participantIds )
		{
			string peerID = string.Empty;
			// Joins the ids with a trailing space each, e.g. ["a","b"] gives "a b ".
			for ( int idx = 0; idx < participantIds.Length; ++idx )
			{
				peerID += ( participantIds[idx] + " " );
			}

			Log( "OnPeersDisconnected : " + peerID );

			// Any peer disconnect clears the whole connection state, not only the listed peers.
			ClearConnectionData( );

			if ( OnConnectionLost != null )
			{
				OnConnectionLost( );
			}
		}

		#endregion

		public Packet.Request GetReceivedRequest( )
		{
			// Returns null after logging when the queue is empty; callers check isMessageExist
			// first to avoid that.
			if ( isMessageExist == false )
			{
				Log( "ERROR. not Message Exist" );
				return null;
			}

			return ReceivedRequests.Dequeue( );
		}
	}
}
