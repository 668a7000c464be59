// Stand-in for the Google Play Games plugin (a sign-in and game service, not rebuilt): it records the
// scores, achievements and messages that the game reports and answers each callback with true. A room
// connects at once to the signed-in player and one opponent, whose messages the example delivers.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi.Multiplayer;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {

	public class PlayGamesPlatform : ISocialPlatform {
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

		public List<string> reports = new List<string>();
		public RealTimeMultiplayerClient RealTime { get; } = new RealTimeMultiplayerClient();

		public void ReportScore(long score, string board, Action<bool> callback){
			report("score " + board + " " + score, callback);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback){
			report("progress " + achievementID + " " + progress, callback);
		}

		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback){
			report("increment " + achievementID + " " + steps, callback);
		}

		private void report(string entry, Action<bool> callback){
			reports.Add(entry);
			callback(true);
		}
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer {

	public class Participant {
		public string DisplayName { get; }

		public Participant(string displayName){
			DisplayName = displayName;
		}
	}

	public interface RealTimeMultiplayerListener {
		void OnRoomConnected(bool success);
		void OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] data);
	}

	public class RealTimeMultiplayerClient {
		public string playerName = "Player";
		public string opponentName = "Opponent";
		public List<byte[]> sent = new List<byte[]>();
		private List<Participant> participants = new List<Participant>();
		private RealTimeMultiplayerListener listener;

		public void CreateQuickGame(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener){
			connect(listener);
		}

		public void CreateWithInvitationScreen(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener){
			connect(listener);
		}

		private void connect(RealTimeMultiplayerListener listener){
			this.listener = listener;
			participants = new List<Participant> { GetSelf(), new Participant(opponentName) };
			listener.OnRoomConnected(true);
		}

		public List<Participant> GetConnectedParticipants(){
			return participants;
		}

		public Participant GetSelf(){
			return new Participant(playerName);
		}

		public void SendMessageToAll(bool reliable, byte[] data){
			sent.Add(data);
		}

		// The opponent's side of the room: hands its message to this player's listener.
		public void deliverFromOpponent(byte[] data){
			listener.OnRealTimeMessageReceived(true, opponentName, data);
		}
	}
}
