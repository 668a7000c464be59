using UnityEngine;
using GooglePlayGames;
/// <summary>
/// The multiplayer menu: its buttons start a quick match or invite a friend, with one opponent.
/// </summary>
public class MultiplayerView : MonoBehaviour {

	public static bool isQuickMatch;

	private void quickMatch(){
		isQuickMatch = true;
		PlayGamesPlatform.Instance.RealTime.CreateQuickGame(1, 1, 0, new MultiplayerController());
	}

	private void inviteFriend(){
		isQuickMatch = false;
		PlayGamesPlatform.Instance.RealTime.CreateWithInvitationScreen(1, 1, 0, new MultiplayerController());
	}
}
