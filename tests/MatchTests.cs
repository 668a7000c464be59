/*
 * Plays a match from the menu through the Play Games stub, whose room connects as soon as a menu
 * button asks for one and so loads MultiPlayer at once. The player's clicks go out as text and the
 * opponent's totals are delivered before the 60 s run out. Each case checks both sides' totals,
 * the verdict label and which achievements were reported for a quick match or an invitation.
 */
using System.Text;
using GooglePlayGames;
using UnityEngine;
using Xunit;
using static GameTests;

public class MatchTests {

	public MatchTests(){
		PlayGamesPlatform.Instance.reports.Clear();
		PlayGamesPlatform.Instance.RealTime.sent.Clear();
	}

	// Ann scores one solution and one decoy, a total of 0, against Bob's delivered totals.
	[Theory]
	[InlineData("quickMatch", 0, 100, "YOU WIN!")]
	[InlineData("inviteFriend", 300, 100, "YOU LOSE!")]
	[InlineData("quickMatch", 200, 200, null)]
	[InlineData("inviteFriend", 200, 200, null)]
	public void aMatchFromTheMenuShowsBothSidesTheVerdictAndItsAchievements(string button, int points, int penalties, string verdict){
		PlayGamesPlatform.Instance.RealTime.playerName = "Ann";
		PlayGamesPlatform.Instance.RealTime.opponentName = "Bob";
		Levels.load("Menu");
		Levels.press("Menu", button);
		// OnRoomConnected(true) runs inside the stub's create call, so the level has already
		// changed when press returns.
		Assert.Equal("MultiPlayer", Application.loadedLevelName);
		Assert.Equal("Ann", text("playerLabel"));
		Assert.Equal("Bob", text("opponentLabel"));
		click(cells(true)[0]);
		click(cells(false)[0]);
		// Each click sends the running totals, so the latest message, sent[^1], holds 100 points
		// and 100 penalties.
		Assert.Equal("100 100", Encoding.UTF8.GetString(PlayGamesPlatform.Instance.RealTime.sent[^1]));
		// The totals are delivered before time runs out, so FinalData holds them when the results
		// are shown; for example, 300 - 100 = 200 beats Ann's 0.
		PlayGamesPlatform.Instance.RealTime.deliverFromOpponent(Encoding.UTF8.GetBytes(points + " " + penalties));
		Levels.wait(60);

		Assert.Null(GameObject.Find("TimerLabel"));
		Assert.Equal("Ann", text("player"));
		Assert.Equal("Bob", text("opponent"));
		Assert.Equal("Total: 0", text("playerTotal"));
		Assert.Equal("Points: " + points, text("otherTotalPoints"));
		Assert.Equal("Penalties: " + penalties, text("otherTotalPenalties"));
		Assert.Equal("Total: " + (points - penalties), text("otherTotal"));
		bool quick = button == "quickMatch";
		Assert.Equal(quick, reported("progress YOUR_ACHIEVEMENT_QUICK_MATCH_ID 100"));
		Assert.Equal(quick, reported("increment YOUR_ACHIEVEMENT_THE_BEST_ID 1"));
		Assert.Equal(!quick, reported("progress YOUR_ACHIEVEMENT_INVITE_FRIEND_ID 100"));
		// Equal totals, 200 - 200 = 0 against Ann's 0, must leave winOrLose hidden.
		if(verdict == null){
			Assert.Null(GameObject.Find("winOrLose"));
			Assert.True(reported("progress YOUR_ACHIEVEMENT_TIE_ID 100"));
			Assert.Equal(quick, reported("progress YOUR_ACHIEVEMENT_TIE_II_ID 100"));
		}else{
			Assert.Equal(verdict, text("winOrLose"));
			Assert.Equal(verdict == "YOU WIN!" ? Color.green : Color.red, GameObject.Find("winOrLose").GetComponent<tk2dTextMesh>().color);
			Assert.False(reported("progress YOUR_ACHIEVEMENT_TIE_ID 100"));
		}
	}
}
