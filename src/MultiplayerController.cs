using UnityEngine;
using GooglePlayGames;
using System.Collections.Generic;
using GooglePlayGames.BasicApi.Multiplayer;
using System.Text;
using System;
/// <summary>
/// Listens to a match's room: loads the MultiPlayer scene once it connects, sends this player's totals
/// and hands the opponent's to FinalData.
/// </summary>
public class MultiplayerController : RealTimeMultiplayerListener {

	public static List<Participant> getParticipantsList(){
		return PlayGamesPlatform.Instance.RealTime.GetConnectedParticipants();
	}

	public static Participant getMeAsParticipant(){
		return PlayGamesPlatform.Instance.RealTime.GetSelf();
	}

	public static void sendPoints(int points, int penalties){
		// The totals travel as text: points, a space, penalties.
		PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true, Encoding.UTF8.GetBytes(points+" "+penalties));
	}

	public void OnRoomConnected(bool success){
		if(success){
			Application.LoadLevel("MultiPlayer");
		}
	}

	public void OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] data){
		string[] totals = Encoding.UTF8.GetString(data).Split(' ');
		GameObject.Find("Results").GetComponent<FinalData>().setOtherTotals(Int32.Parse(totals[0]), Int32.Parse(totals[1]));
	}
}
