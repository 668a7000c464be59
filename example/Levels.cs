// The engine's part that the example and the tests share: each level's objects, as its scene would
// hold them, and loading a level, pressing a button and letting time pass.
using UnityEngine;

public static class Levels {

	public const float frameTime = 0.25f;
	// The labels that the scripts find by name; each game level holds all of them.
	public static readonly string[] labels = { "AndOr", "TimerLabel", "playerPenalty", "playerLabel", "opponentLabel",
		"rPlayerPoints", "rPlayerPenalty", "playerScore", "player", "opponent", "playerTotalPoints", "playerTotalPenalties",
		"playerTotal", "otherTotalPoints", "otherTotalPenalties", "otherTotal", "winOrLose" };

	public static void load(string level){
		Application.levelBuilder = build;
		Application.LoadLevel(level);
		Host.frame(0);
	}

	// What a button does: sends its message to its object; a level it loads starts at once.
	public static void press(string objectName, string methodName){
		GameObject target = GameObject.Find(objectName);
		if(target == null){
			Debug.Log("no object " + objectName);
			return;
		}
		target.SendMessage(methodName);
		Host.frame(0);
	}

	public static void wait(float seconds){
		for(float time = 0; time < seconds; time += frameTime){
			Host.frame(frameTime);
		}
	}

	// "Menu" is the multiplayer menu; any other name is a game level: SinglePlayer, SuperChallenge or
	// MultiPlayer.
	private static void build(string level){
		if(level.Equals("Menu")){
			new GameObject("Menu").AddComponent<MultiplayerView>();
			return;
		}
		foreach(string label in labels){
			new GameObject(label).AddComponent<tk2dTextMesh>();
		}
		GameObject manager = new GameObject("GameManager");
		GameManager gameManager = manager.AddComponent<GameManager>();
		manager.AddComponent<Timer>();
		gameManager.solutionSound = new AudioClip();
		gameManager.errorSound = new AudioClip();
		gameManager.arrayNum = new GameObject[2];
		for(int i=0; i<gameManager.arrayNum.Length; i++){
			gameManager.arrayNum[i] = new GameObject("Number" + (i+1));
			gameManager.arrayNum[i].AddComponent<tk2dTextMesh>();
		}
		gameManager.arrayMultiples = new GameObject[16];
		for(int i=0; i<gameManager.arrayMultiples.Length; i++){
			GameObject cell = gameManager.arrayMultiples[i] = new GameObject("Cell" + i);
			cell.AddComponent<tk2dTextMesh>();
			cell.AddComponent<tk2dUISoundItem>();
			cell.AddComponent<CheckClick>();
		}
		GameObject results = new GameObject("Results");
		results.AddComponent<Results>().resultWindow = new GameObject("ResultWindow");
		results.AddComponent<FinalData>();
		results.GetComponent<Results>().resultWindow.SetActive(false);
	}
}
