using UnityEngine;
using System;
/// <summary>
/// Checks a clicked cell against the round's solutions: a solution turns green and scores 100 points,
/// any other number costs 100 penalty points.
/// </summary>
public class CheckClick : MonoBehaviour {

	public static int solChecked;
	public static int penaltyPoints;
	private static int greenCells;

	public static void setGreenCells(int cells){
		greenCells = cells;
	}

	private void checkCell(){
		tk2dTextMesh cell = GetComponentInChildren<tk2dTextMesh>();
		if(cell.color.Equals(Color.green)){
			return;
		}
		GameManager gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		if(Array.IndexOf(gameManager.getSolutions(), Int32.Parse(cell.text)) >= 0){
			cell.color = Color.green;
			solChecked += 100;
			greenCells++;
			if(greenCells == gameManager.getSolutions().Length){
				gameManager.pick();
			}
		}else{
			penaltyPoints += 100;
			if(Application.loadedLevelName.Equals("SuperChallenge")){
				// Each wrong click uses one of the 5 attempts that GameManager shows at the start.
				int attempts = 5 - penaltyPoints/100;
				GameObject.Find("playerPenalty").GetComponent<tk2dTextMesh>().text = "Attempts: "+attempts;
				if(attempts == 0){
					GameObject.Find("GameManager").SendMessage("stopTimer");
				}
			}
		}
		if(Application.loadedLevelName.Equals("MultiPlayer")){
			MultiplayerController.sendPoints(solChecked, penaltyPoints);
		}
	}
}
