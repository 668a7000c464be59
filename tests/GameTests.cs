/*
 * Runs the solo levels as xUnit tests: each test loads a level, clicks cells the way a button
 * would and lets time pass, then checks the labels, CheckClick's static points and the entries the
 * Play Games stub recorded. The helpers read a label's text, find the current GameManager and
 * split the 16 cells into solutions and decoys by the round's getSolutions. The constructor runs
 * once per test and empties the stub's shared report and message lists, so each test sees only its
 * own.
 */
using System;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

// The engine's statics and CheckClick's points are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {

	public GameTests(){
		PlayGamesPlatform.Instance.reports.Clear();
		PlayGamesPlatform.Instance.RealTime.sent.Clear();
	}

	internal static string text(string name){
		return GameObject.Find(name).GetComponent<tk2dTextMesh>().text;
	}

	internal static GameManager gameManager(){
		return GameObject.Find("GameManager").GetComponent<GameManager>();
	}

	// The cells that hold a solution, or the decoys.
	internal static int[] cells(bool solutions){
		// Cell numbers are parsed from their text and matched against the round shown now, so
		// after a new round is dealt the indexes must be read again.
		return Enumerable.Range(0, 16).Where(i => gameManager().getSolutions().Contains(Int32.Parse(text("Cell" + i))) == solutions).ToArray();
	}

	internal static void click(int cell){
		Levels.press("Cell" + cell, "checkCell");
	}

	internal static bool reported(string entry){
		return PlayGamesPlatform.Instance.reports.Contains(entry);
	}

	[Fact]
	public void aRoundHasTwoNumbersARuleAndFiveSolutionsAmongDecoysThatBreakIt(){
		Levels.load("SinglePlayer");
		bool sawAnd = false, sawOr = false;
		// Two hundred random rounds make it very likely that both AND and OR appear; the last
		// assertion fails if only one rule ever came up.
		for(int round=0; round<200; round++){
			gameManager().pick();
			int n1 = Int32.Parse(text("Number1")), n2 = Int32.Parse(text("Number2"));
			Assert.NotEqual(n1, n2);
			Assert.InRange(n1, 2, 6);
			Assert.InRange(n2, 2, 6);
			string rule = text("AndOr");
			sawAnd |= rule == "AND";
			sawOr |= rule == "OR";
			int[] numbers = Enumerable.Range(0, 16).Select(i => Int32.Parse(text("Cell" + i))).ToArray();
			Assert.Equal(16, numbers.Distinct().Count());
			foreach(int number in numbers){
				// For example, with 2 and 3 under AND, 12 meets the rule and 8 does not; under OR,
				// 8 meets it too.
				bool meets = rule == "AND" ? number % n1 == 0 && number % n2 == 0 : number % n1 == 0 || number % n2 == 0;
				Assert.Equal(gameManager().getSolutions().Contains(number), meets);
			}
			Assert.Equal(5, numbers.Count(number => gameManager().getSolutions().Contains(number)));
		}
		Assert.True(sawAnd && sawOr);
	}

	[Fact]
	public void clickingScoresSolutionsPenalisesDecoysAndTheFifthSolutionDealsANewRound(){
		Levels.load("SinglePlayer");
		int[] solutions = cells(true);
		int[] round = gameManager().getSolutions();
		click(solutions[0]);
		Assert.Equal(Color.green, GameObject.Find("Cell" + solutions[0]).GetComponent<tk2dTextMesh>().color);
		Assert.Equal(100, CheckClick.solChecked);
		// A second click on a green cell returns early and scores nothing, and the decoy click
		// then adds 100 penalty points.
		click(solutions[0]);
		click(cells(false)[0]);
		Assert.Equal(100, CheckClick.solChecked);
		Assert.Equal(100, CheckClick.penaltyPoints);
		// The fifth green cell makes greenCells equal the number of solutions, so CheckClick calls
		// pick, which must deal a new solutions array and reset every cell to white.
		foreach(int cell in solutions.Skip(1)){
			click(cell);
		}
		Assert.Equal(500, CheckClick.solChecked);
		Assert.NotSame(round, gameManager().getSolutions());
		Assert.All(Enumerable.Range(0, 16), i => Assert.Equal(Color.white, GameObject.Find("Cell" + i).GetComponent<tk2dTextMesh>().color));
	}

	[Fact]
	public void singlePlayerTimeUpShowsTheScoreAndReportsTraining(){
		Levels.load("SinglePlayer");
		Assert.False(GoogleMobileAdsDemoScript.bannerShown);
		click(cells(true)[0]);
		click(cells(false)[0]);
		// Waiting 59 s runs 236 frames of 0.25 s; the window must still be hidden, which Find
		// reports as null, and one more second brings TimerLabel to 0.
		Levels.wait(59);
		Assert.Null(GameObject.Find("ResultWindow"));
		Levels.wait(1);
		Assert.Equal("0", text("TimerLabel"));
		// One solution and one decoy give 100 minus 100, a total of 0.
		Assert.Equal("Points: 100 points", text("rPlayerPoints"));
		Assert.Equal("Penalty: -100 points", text("rPlayerPenalty"));
		Assert.Equal("Total Score: 0 points", text("playerScore"));
		Assert.True(reported("progress YOUR_ACHIEVEMENT_TRAINING_ID 100"));
		Assert.True(reported("progress YOUR_ACHIEVEMENT_ARE_YOU_SLEEPING_ID 100"));
		Assert.True(GoogleMobileAdsDemoScript.bannerShown);
		GameObject window = GameObject.Find("ResultWindow");
		// The test expects the window's scale to stay at 0 for the first 0.75 s and to be part way
		// grown after 1.25 s.
		Levels.wait(0.75f);
		Assert.Equal(0, window.transform.localScale.x);
		Levels.wait(0.5f);
		Assert.InRange(window.transform.localScale.x, 0.1f, 0.99f);
	}

	[Fact]
	public void singlePlayerOuchAchievementsFollowTheNegativeTotal(){
		Levels.load("SinglePlayer");
		// Three decoys give a total of -300; after the restart, five give -500, which must report
		// Double Ouch and not Ouch.
		foreach(int cell in cells(false).Take(3)){
			click(cell);
		}
		Levels.wait(60);
		Assert.True(reported("progress YOUR_ACHIEVEMENT_OUCH_ID 100"));
		PlayGamesPlatform.Instance.reports.Clear();
		// Press also runs a frame, so the restarted scene's new components get Awake and Start.
		Levels.press("GameManager", "restartScene");
		foreach(int cell in cells(false).Take(5)){
			click(cell);
		}
		Levels.wait(60);
		Assert.True(reported("progress YOUR_ACHIEVEMENT_DOUBLE_OUCH_ID 100"));
		Assert.False(reported("progress YOUR_ACHIEVEMENT_OUCH_ID 100"));
	}

	[Fact]
	public void superChallengeEndsAtTheFifthWrongClickAndPostsThePointsOnce(){
		Levels.load("SuperChallenge");
		Assert.Equal("Attempts: 5", text("playerPenalty"));
		click(cells(true)[0]);
		int[] decoys = cells(false);
		for(int i=0; i<4; i++){
			click(decoys[i]);
		}
		Assert.Equal("Attempts: 1", text("playerPenalty"));
		Assert.Null(GameObject.Find("ResultWindow"));
		click(decoys[4]);
		Assert.Equal("Attempts: 0", text("playerPenalty"));
		Assert.NotNull(GameObject.Find("ResultWindow"));
		Assert.Equal("Score: 100 points", text("playerScore"));
		Assert.True(reported("progress YOUR_ACHIEVEMENT_CHALLENGE_ID 100"));
		// Timer.stopTimer acts only while the timer is running, so the remaining 60 s must not
		// post the score a second time.
		Levels.wait(60);
		Assert.Equal(new[] { "score YOUR_LEADERBOARD_ID 100" }, PlayGamesPlatform.Instance.reports.Where(entry => entry.StartsWith("score")));
	}

	[Fact]
	public void restartSceneResetsThePointsAndDealsANewRound(){
		Levels.load("SinglePlayer");
		GameManager before = gameManager();
		click(cells(true)[0]);
		click(cells(false)[0]);
		Levels.wait(30);
		Levels.press("GameManager", "restartScene");
		Assert.NotSame(before, gameManager());
		Assert.Equal(5, cells(true).Length);
		Assert.Equal(0, CheckClick.solChecked);
		Assert.Equal(0, CheckClick.penaltyPoints);
		Assert.Equal("60", text("TimerLabel"));
	}
}
