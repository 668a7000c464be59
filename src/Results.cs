/*
 * Shows the end-of-game result window and reports the outcome to Google Play Games. Start sets the
 * window to zero scale and, outside SinglePlayer, fills in both player names. The public
 * showResult then picks a branch by scene name, writes scores from CheckClick's static counters
 * (and FinalData's opponent totals in MultiPlayer) into text labels, and submits leaderboard and
 * achievement reports. One second later enableEnlarge sets the flag that lets Update grow the
 * window. Each achievement helper fires its report and only logs whether the callback succeeded.
 */
using UnityEngine;
using GooglePlayGames;
using System.Collections.Generic;
using GooglePlayGames.BasicApi.Multiplayer;
using UnityEngine.SocialPlatforms;
using System;

public class Results : MonoBehaviour {

	/// <summary>
	/// Play Games IDs passed to ReportScore, ReportProgress and IncrementAchievement below.
	/// </summary>
	private const string leaderboardID = "YOUR_LEADERBOARD_ID";
	private const string achievement500 = "YOUR_ACHIEVEMENT_500_ID";
	private const string achievement2000 = "YOUR_ACHIEVEMENT_2000_ID";
	private const string achievement4000 = "YOUR_ACHIEVEMENT_4000_ID";
	private const string achievementQuickMatch = "YOUR_ACHIEVEMENT_QUICK_MATCH_ID";
	private const string achievementInviteFriend = "YOUR_ACHIEVEMENT_INVITE_FRIEND_ID";
	private const string achievementChallenge = "YOUR_ACHIEVEMENT_CHALLENGE_ID";
	private const string achievementLetMeSee = "YOUR_ACHIEVEMENT_LET_ME_SEE_ID";
	private const string achievementOuch = "YOUR_ACHIEVEMENT_OUCH_ID";
	private const string achievementPerfect = "YOUR_ACHIEVEMENT_PERFECT_ID";
	private const string achievementPerfectII = "YOUR_ACHIEVEMENT_PERFECT_II_ID";
	private const string achievementPerfectIII = "YOUR_ACHIEVEMENT_PERFECT_III_ID";
	private const string achievementTraining = "YOUR_ACHIEVEMENT_TRAINING_ID";
	private const string achievementDoubleOuch = "YOUR_ACHIEVEMENT_DOUBLE_OUCH_ID";
	private const string achievementTripleOuch = "YOUR_ACHIEVEMENT_TRIPLE_OUCH_ID";
	private const string achievementTheBest = "YOUR_ACHIEVEMENT_THE_BEST_ID";
	private const string achievementTie = "YOUR_ACHIEVEMENT_TIE_ID";
	private const string achievementTieII = "YOUR_ACHIEVEMENT_TIE_II_ID";
	private const string achievementAreYouSleeping = "YOUR_ACHIEVEMENT_ARE_YOU_SLEEPING_ID";
	private const string achievementMegaMind = "YOUR_ACHIEVEMENT_MEGA_MIND_ID";
	private const string achievementSuperMind = "YOUR_ACHIEVEMENT_SUPER_MIND_ID";
	private const string achievementUltraMind = "YOUR_ACHIEVEMENT_ULTRA_MIND_ID";
	private const string achievementMasterMind = "YOUR_ACHIEVEMENT_MASTER_MIND_ID";

	public GameObject resultWindow;

	/// <summary>
	/// Lerp rate per second for the window growth; enlarge stays false until enableEnlarge runs one
	/// second after showResult.
	/// </summary>
	private float speed = 1.5f;
	private bool enlarge;

	private void Start () {
		// The window starts at zero scale so Update can grow it once enlarge is set.
		resultWindow.transform.localScale = new Vector3(0,0,1);
		if(!Application.loadedLevelName.Equals("SinglePlayer")){
			// Every scene other than SinglePlayer is treated as multiplayer here. The opponent is
			// the last participant whose display name differs from ours, and "Unknown opponent"
			// remains when no other name is found.
			List<Participant> participants = MultiplayerController.getParticipantsList();
			string myName = MultiplayerController.getMeAsParticipant().DisplayName;
			string opponentName = "Unknown opponent";
			foreach(Participant participant in participants){
				if(!participant.DisplayName.Equals(myName)){
					opponentName = participant.DisplayName;
				}
			}
			GameObject.Find("playerLabel").GetComponent<tk2dTextMesh>().text = myName;
			GameObject.Find("opponentLabel").GetComponent<tk2dTextMesh>().text = opponentName;
		}
	}
	
	private void Update(){
		if(enlarge){
			// Each frame closes a fraction deltaTime*1.5 of the remaining gap, an ease-out that
			// approaches one without exactly reaching it. At 60 fps each step closes 2.5%, so
			// after one second the scale is about 0.78. Vector3.Lerp clamps t to 1, so a very long
			// frame snaps straight to full size.
			resultWindow.transform.localScale = Vector3.Lerp(resultWindow.transform.localScale, Vector3.one, Time.deltaTime * speed);
		}
	}
	
	public void showResult(){
		// Shows the ad banner that GameManager hides in Awake, then activates the window and
		// delays the enlarge flag by one second.
		GoogleMobileAdsDemoScript.ShowBanner();
		resultWindow.SetActive(true);
		Invoke("enableEnlarge", 1.0f);
		
		if(Application.loadedLevelName.Equals("SuperChallenge")){
			// The leaderboard receives raw solChecked without penalties, and the callback only
			// logs the outcome.
			PlayGamesPlatform.Instance.ReportScore(CheckClick.solChecked, leaderboardID, delegate(bool callback) {
				if(callback) {
					Debug.Log("score submitted");
				}else {
					Debug.Log("score not submitted");
				}
			});
			GameObject.Find("playerScore").GetComponent<tk2dTextMesh>().text = "Score: "+(CheckClick.solChecked)+" points";
			unlockAchievementChallenge();
			// Perfect tiers need an exact score and zero penalties, so at most one fires. For
			// example, 3000 with no penalties unlocks Perfect, while 3000 with any penalty unlocks
			// none of them.
			if(CheckClick.solChecked == 3000 && CheckClick.penaltyPoints == 0){
				unlockAchievementPerfect();
			}else if(CheckClick.solChecked == 7000 && CheckClick.penaltyPoints == 0){
				unlockAchievementPerfectII();
			}else if(CheckClick.solChecked == 11000 && CheckClick.penaltyPoints == 0){
				unlockAchievementPerfectIII();	
			}
			// Mind tiers are independent thresholds checked in ascending order, so 30000 unlocks
			// both MegaMind and SuperMind.
			if(CheckClick.solChecked >= 10000){
				unlockAchievementMegaMind();
			}
			if(CheckClick.solChecked >= 25000){
				unlockAchievementSuperMind();
			}
			if(CheckClick.solChecked >= 50000){
				unlockAchievementUltraMind();
			}
			if(CheckClick.solChecked >= 100000){
				unlockAchievementMasterMind();
			}
			
		}else if(Application.loadedLevelName.Equals("SinglePlayer")){
			// Shows points, penalty with a minus sign, and their difference. Training is unlocked
			// on every SinglePlayer result and reveals Ouch.
			GameObject.Find("rPlayerPoints").GetComponent<tk2dTextMesh>().text = "Points: "+(CheckClick.solChecked)+" points";
			GameObject.Find("rPlayerPenalty").GetComponent<tk2dTextMesh>().text = "Penalty: -"+(CheckClick.penaltyPoints)+" points";
			GameObject.Find("playerScore").GetComponent<tk2dTextMesh>().text = "Total Score: "+(CheckClick.solChecked-CheckClick.penaltyPoints)+" points";
			unlockAchievementTraining();
			checkAchievements();
			// These compare the total, points minus penalties, and need the exact negative value.
			if(CheckClick.solChecked-CheckClick.penaltyPoints == -300){
				unlockAchievementOuch();
			}else if(CheckClick.solChecked-CheckClick.penaltyPoints == -500){
				unlockAchievementDoubleOuch();
			}else if(CheckClick.solChecked-CheckClick.penaltyPoints == -800){
				unlockAchievementTripleOuch();
			}
		}else if(Application.loadedLevelName.Equals("MultiPlayer")){
			// GameObject.Find only sees active objects, so TimerLabel must be active when this
			// runs or Find returns null.
			GameObject.Find("TimerLabel").SetActive(false);
			GameObject.Find("playerTotalPoints").GetComponent<tk2dTextMesh>().text = "Points: "+(CheckClick.solChecked);
			GameObject.Find("playerTotalPenalties").GetComponent<tk2dTextMesh>().text = "Penalties: "+(CheckClick.penaltyPoints);
			// FinalData on this same GameObject supplies the opponent's points and penalties; each
			// side's total is points minus penalties.
			GameObject.Find("otherTotalPoints").GetComponent<tk2dTextMesh>().text = "Points: "+(GetComponent<FinalData>().getOtherTotalPoints());
			GameObject.Find("otherTotalPenalties").GetComponent<tk2dTextMesh>().text = "Penalties: "+(GetComponent<FinalData>().getOtherTotalPenalties());
			GameObject.Find("playerTotal").GetComponent<tk2dTextMesh>().text = "Total: "+(CheckClick.solChecked-CheckClick.penaltyPoints);
			GameObject.Find("otherTotal").GetComponent<tk2dTextMesh>().text = "Total: "+(GetComponent<FinalData>().getOtherTotalPoints()-GetComponent<FinalData>().getOtherTotalPenalties());
			
			List<Participant> participants = MultiplayerController.getParticipantsList();
			// Same opponent lookup as in Start, written to this scene's player and opponent
			// labels.
			string myName = MultiplayerController.getMeAsParticipant().DisplayName;
			string opponentName = "Unknown opponent";
			foreach(Participant participant in participants){
				if(!participant.DisplayName.Equals(myName)){
					opponentName = participant.DisplayName;
				}
			}
			GameObject.Find("player").GetComponent<tk2dTextMesh>().text = myName;
			GameObject.Find("opponent").GetComponent<tk2dTextMesh>().text = opponentName;

			// Three-way comparison of the two totals. A higher total shows a green YOU WIN!, a
			// lower one a red YOU LOSE!, and a tie hides the winOrLose label and unlocks Tie, plus
			// TieII in a quick match.
			if(CheckClick.solChecked-CheckClick.penaltyPoints > GetComponent<FinalData>().getOtherTotalPoints()-GetComponent<FinalData>().getOtherTotalPenalties()){
				GameObject.Find("winOrLose").GetComponent<tk2dTextMesh>().text = "YOU WIN!";
				GameObject.Find("winOrLose").GetComponent<tk2dTextMesh>().color = Color.green;
			}else if(CheckClick.solChecked-CheckClick.penaltyPoints < GetComponent<FinalData>().getOtherTotalPoints()-GetComponent<FinalData>().getOtherTotalPenalties()){
				GameObject.Find("winOrLose").GetComponent<tk2dTextMesh>().text = "YOU LOSE!";
				GameObject.Find("winOrLose").GetComponent<tk2dTextMesh>().color = Color.red;
			}else if(CheckClick.solChecked-CheckClick.penaltyPoints == GetComponent<FinalData>().getOtherTotalPoints()-GetComponent<FinalData>().getOtherTotalPenalties()){
				unlockAchievementTie();
				GameObject.Find("winOrLose").SetActive(false);
				if(MultiplayerView.isQuickMatch){
					unlockAchievementTieII();
				}
			}
			
			checkAchievements();
			
			// Quick matches add one step to TheBest whatever the result, while invited matches
			// unlock InviteFriend instead.
			if(MultiplayerView.isQuickMatch){
				unlockAchievementQuickMatch();
				updateAchievementTheBest();
			}else{
				unlockAchievementInviteFriend();
			}
		}
		// Runs after whichever scene branch ran, including SuperChallenge. A net total of exactly
		// zero, such as 300 points with 300 penalty, unlocks AreYouSleeping.
		if(CheckClick.solChecked-CheckClick.penaltyPoints == 0){
			unlockAchievementAreYouSleeping();
		}
	}
	
	private void enableEnlarge(){
		enlarge = true;
	}
	
	private void checkAchievements(){
		// Only exact net totals count, so at most one of the three fires, and a total of 600
		// unlocks none. Both the SinglePlayer and MultiPlayer branches call this.
		if(CheckClick.solChecked-CheckClick.penaltyPoints == 500){
			PlayGamesPlatform.Instance.ReportProgress(achievement500, 100.0f, delegate(bool callback) {
				if(callback){
					Debug.Log("done");
				}else{
					Debug.Log("error");
				}
			});
		}else if(CheckClick.solChecked-CheckClick.penaltyPoints == 2000){
			PlayGamesPlatform.Instance.ReportProgress(achievement2000, 100.0f, delegate(bool callback) {
				if(callback){
					Debug.Log("done");
				}else{
					Debug.Log("error");
				}
			});
		}else if(CheckClick.solChecked-CheckClick.penaltyPoints == 4000){
			PlayGamesPlatform.Instance.ReportProgress(achievement4000, 100.0f, delegate(bool callback) {
				if(callback){
					Debug.Log("done");
				}else{
					Debug.Log("error");
				}
			});
		}
	}
	
	/// <summary>
	/// Each unlock helper reports 100.0f for its own achievement. Where a second call follows, it
	/// reports 0.0f for the next tier, which reveals that achievement without unlocking it.
	/// </summary>
	private void unlockAchievementQuickMatch(){
		PlayGamesPlatform.Instance.ReportProgress(achievementQuickMatch, 100.0f, delegate(bool callback) {
			if(callback){
				Debug.Log("done");
			}else{
				Debug.Log("error");
			}
		});
	}
	
	private void unlockAchievementInviteFriend(){
		PlayGamesPlatform.Instance.ReportProgress(achievementInviteFriend, 100.0f, delegate(bool callback) {
			if(callback){
				Debug.Log("done");
			}else{
				Debug.Log("error");
			}
		});
	}
	
	/// <summary>
	/// Unlocks Challenge and reveals LetMeSee and Perfect.
	/// </summary>
	private void unlockAchievementChallenge(){
		PlayGamesPlatform.Instance.ReportProgress(achievementChallenge, 100.0f, delegate(bool callback) {
			if(callback){
				Debug.Log("done");
			}else{
				Debug.Log("error");
			}
		});
		PlayGamesPlatform.Instance.ReportProgress(achievementLetMeSee, 0.0f, delegate(bool callback) {
			if(callback){
				Debug.Log("done");
			}else{
				Debug.Log("error");
			}
		});
		PlayGamesPlatform.Instance.ReportProgress(achievementPerfect, 0.0f, delegate(bool callback) {
			if(callback){
				Debug.Log("done");
			}else{
				Debug.Log("error");
			}
		});
	}
	
	/// <summary>
	/// Tiers chain Perfect, PerfectII, PerfectIII, each unlock revealing the next.
	/// </summary>
	private void unlockAchievementPerfect(){
		PlayGamesPlatform.Instance.ReportProgress(achievementPerfect, 100.0f, delegate(bool callback) {
			if(callback){
				Debug.Log("done");
			}else{
				Debug.Log("error");
			}
		});
		PlayGamesPlatform.Instance.ReportProgress(achievementPerfectII, 0.0f, delegate(bool callback) {
			if(callback){
				Debug.Log("done");
			}else{
				Debug.Log("error");
			}
		});
	}
	
	private void unlockAchievementPerfectII(){
		PlayGamesPlatform.Instance.ReportProgress(achievementPerfectII, 100.0f, delegate(bool callback) {
			if(callback){
				Debug.Log("done");
			}else{
				Debug.Log("error");
			}
		});
		PlayGamesPlatform.Instance.ReportProgress(achievementPerfectIII, 0.0f, delegate(bool callback) {
			if(callback){
				Debug.Log("done");
			}else{
				Debug.Log("error");
			}
		});
	}
	
	/// <summary>
	/// Top Perfect tier, so nothing further is revealed.
	/// </summary>
	private void unlockAchievementPerfectIII(){
		PlayGamesPlatform.Instance.ReportProgress(achievementPerfectIII, 100.0f, delegate(bool callback) {
			if(callback){
				Debug.Log("done");
			}else{
				Debug.Log("error");
			}
		});
	}
	
	/// <summary>
	/// Training reveals Ouch, which in turn reveals DoubleOuch and then TripleOuch.
	/// </summary>
	private void unlockAchievementTraining(){
		PlayGamesPlatform.Instance.ReportProgress(achievementTraining, 100.0f, delegate(bool callback) {
			if(callback){
				Debug.Log("done");
			}else{
				Debug.Log("error");
			}
		});
		PlayGamesPlatform.Instance.ReportProgress(achievementOuch, 0.0f, delegate(bool callback) {
			if(callback){
				Debug.Log("done");
			}else{
				Debug.Log("error");
			}
		});
	}
	
	private void unlockAchievementOuch(){
		PlayGamesPlatform.Instance.ReportProgress(achievementOuch, 100.0f, delegate(bool callback) {
			if(callback){
				Debug.Log("done");
			}else{
				Debug.Log("error");
			}
		});
		PlayGamesPlatform.Instance.ReportProgress(achievementDoubleOuch, 0.0f, delegate(bool callback) {
			if(callback){
				Debug.Log("done");
			}else{
				Debug.Log("error");
			}
		});
	}
	
	private void unlockAchievementDoubleOuch(){
		PlayGamesPlatform.Instance.ReportProgress(achievementDoubleOuch, 100.0f, delegate(bool callback) {
			if(callback){
				Debug.Log("done");
			}else{
				Debug.Log("error");
			}
		});
		PlayGamesPlatform.Instance.ReportProgress(achievementTripleOuch, 0.0f, delegate(bool callback) {
			if(callback){
				Debug.Log("done");
			}else{
				Debug.Log("error");
			}
		});
	}

	/// <summary>
	/// Last tier of the Ouch chain, so only its own report is sent.
	/// </summary>
	private void unlockAchievementTripleOuch(){
		PlayGamesPlatform.Instance.ReportProgress(achievementTripleOuch, 100.0f, delegate(bool callback) {
			if(callback){
				Debug.Log("done");
			}else{
				Debug.Log("error");
			}
		});
	}
	
	private void updateAchievementTheBest(){
		// IncrementAchievement adds one step per call, so TheBest counts quick matches played
		// instead of unlocking at once.
		PlayGamesPlatform.Instance.IncrementAchievement(achievementTheBest, 1, delegate(bool callback) {
			if(callback){
				Debug.Log("done");
			}else{
				Debug.Log("error");
			}
		});
	}
	
	/// <summary>
	/// Unlocks Tie and reveals TieII.
	/// </summary>
	private void unlockAchievementTie(){
		PlayGamesPlatform.Instance.ReportProgress(achievementTie, 100.0f, delegate(bool callback) {
			if(callback){
				Debug.Log("done");
			}else{
				Debug.Log("error");
			}
		});
		PlayGamesPlatform.Instance.ReportProgress(achievementTieII, 0.0f, delegate(bool callback) {
			if(callback){
				Debug.Log("done");
			}else{
				Debug.Log("error");
			}
		});
	}
	
	private void unlockAchievementTieII(){
		PlayGamesPlatform.Instance.ReportProgress(achievementTieII, 100.0f, delegate(bool callback) {
			if(callback){
				Debug.Log("done");
			}else{
				Debug.Log("error");
			}
		});
	}
	
	private void unlockAchievementAreYouSleeping(){
		PlayGamesPlatform.Instance.ReportProgress(achievementAreYouSleeping, 100.0f, delegate(bool callback) {
			if(callback){
				Debug.Log("done");
			}else{
				Debug.Log("error");
			}
		});
	}
	
	/// <summary>
	/// MegaMind reveals SuperMind, which reveals UltraMind, which reveals MasterMind. Because
	/// showResult checks the thresholds in ascending order, a high score calls each lower tier's
	/// unlock before the higher one.
	/// </summary>
	private void unlockAchievementMegaMind(){
		PlayGamesPlatform.Instance.ReportProgress(achievementMegaMind, 100.0f, delegate(bool callback) {
			if(callback){
				Debug.Log("done");
			}else{
				Debug.Log("error");
			}
		});
		PlayGamesPlatform.Instance.ReportProgress(achievementSuperMind, 0.0f, delegate(bool callback) {
			if(callback){
				Debug.Log("done");
			}else{
				Debug.Log("error");
			}
		});
	}
	
	private void unlockAchievementSuperMind(){
		PlayGamesPlatform.Instance.ReportProgress(achievementSuperMind, 100.0f, delegate(bool callback) {
			if(callback){
				Debug.Log("done");
			}else{
				Debug.Log("error");
			}
		});
		PlayGamesPlatform.Instance.ReportProgress(achievementUltraMind, 0.0f, delegate(bool callback) {
			if(callback){
				Debug.Log("done");
			}else{
				Debug.Log("error");
			}
		});
	}
	
	private void unlockAchievementUltraMind(){
		PlayGamesPlatform.Instance.ReportProgress(achievementUltraMind, 100.0f, delegate(bool callback) {
			if(callback){
				Debug.Log("done");
			}else{
				Debug.Log("error");
			}
		});
		PlayGamesPlatform.Instance.ReportProgress(achievementMasterMind, 0.0f, delegate(bool callback) {
			if(callback){
				Debug.Log("done");
			}else{
				Debug.Log("error");
			}
		});
	}

	/// <summary>
	/// Last Mind tier, so nothing further is revealed.
	/// </summary>
	private void unlockAchievementMasterMind(){
		PlayGamesPlatform.Instance.ReportProgress(achievementMasterMind, 100.0f, delegate(bool callback) {
			if(callback){
				Debug.Log("done");
			}else{
				Debug.Log("error");
			}
		});
	}
}
