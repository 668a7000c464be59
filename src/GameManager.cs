/*
 * Sets up one round of a multiples puzzle: two distinct numbers are shown, a coin flip picks AND
 * or OR, and five matching values are hidden among the grid cells. In pick, clean resets every
 * cell to the text "0", a calc method fills solutions, loadMatrix places them in random cells with
 * the success sound, and fillEmptyCells turns each remaining "0" into a non-matching decoy. That
 * "0" works as the empty marker because no solution or decoy is zero.
 */
using UnityEngine;
using System;
public class GameManager : MonoBehaviour {

	public GameObject[] arrayNum;
	public GameObject[] arrayMultiples;

	public AudioClip solutionSound;
	public AudioClip errorSound;

	private int[] solutions;
	private int nMin = 2;
	private int nMax = 7;
	private string labelAndOr = String.Empty;
	private int nSolutions = 5;
	
	private void Awake(){
		GoogleMobileAdsDemoScript.HideBanner();
	}
	
	private void Start () {
		// Counters are zeroed before the first round, and SendMessage calls startTimer on
		// components of this same GameObject.
		cleanPoints();
		pick();
		SendMessage("startTimer");
		if(Application.loadedLevelName.Equals("SuperChallenge")){
			GameObject.Find("playerPenalty").GetComponent<tk2dTextMesh>().text = "Attempts: 5";
		}
	}
	
	public void pick(){
		clean();
		int n1, n2;
		do {
			// Integer Range excludes its upper bound, so both numbers fall in 2..6, and the loop
			// redraws until they differ.
			n1 = UnityEngine.Random.Range(nMin,nMax);
			n2 = UnityEngine.Random.Range(nMin,nMax);
		}while(n1==n2);
		
		arrayNum[0].GetComponentInChildren<tk2dTextMesh>().text = n1.ToString();
		arrayNum[1].GetComponentInChildren<tk2dTextMesh>().text = n2.ToString();
		
		if(UnityEngine.Random.Range(0,2)==0){
			labelAndOr = "AND";
			calcANDSolutions(n1,n2);
		}else{
			labelAndOr = "OR";
			calcORSolutions(n1,n2);
		}
		GameObject.Find("AndOr").GetComponent<tk2dTextMesh>().text = labelAndOr;
		loadMatrix(n1,n2);
	}
	
	private void loadMatrix(int n1, int n2){
		int[] position = new int[nSolutions];
		for(int i=0; i<nSolutions; i++){
			position[i] = -1;
		}
		
		int index = 0;
		while(index<nSolutions){
			// Rejection sampling gives five distinct indices in 0..15, so solutions only land in
			// the first 16 cells. Walking cells in ascending order hands the solutions out in
			// array order.
			int nextPos = UnityEngine.Random.Range(0,16);
			if(!contains(position, nextPos)){
				position[index++] = nextPos;
			}
		}
		
		int solIndex = 0;
		for(int i=0; i<arrayMultiples.Length; i++){
			if(contains(position, i)){
				arrayMultiples[i].GetComponentInChildren<tk2dTextMesh>().text = solutions[solIndex++].ToString();
				arrayMultiples[i].GetComponent<tk2dUISoundItem>().clickButtonSound = solutionSound;
			}
		}
		
		fillEmptyCells(n1, n2);
	}
	
	private void fillEmptyCells(int n1, int n2){
		int decoy;
		for(int i=0; i<arrayMultiples.Length;){
			// Only cells still holding "0" get a decoy, and a rejected draw leaves i unchanged so
			// the same cell is retried. A decoy must be new to the grid and not a valid answer;
			// with n1=2 and n2=3, AND rejects 12 but allows 4, while OR rejects both 4 and 9.
			if(arrayMultiples[i].GetComponentInChildren<tk2dTextMesh>().text.Equals("0")){
				decoy = UnityEngine.Random.Range(1,301);
				if(labelAndOr.Equals("AND")){
					if(!contains(arrayMultiples, decoy)){
						if(!((decoy % n2 == 0) && (decoy % n1 ==0))){
							arrayMultiples[i].GetComponentInChildren<tk2dTextMesh>().text = decoy.ToString();
							i++;
						}
					}
				}else{
					if(!contains(arrayMultiples, decoy) && !(decoy % n2 == 0) && !(decoy % n1 ==0)){
						arrayMultiples[i].GetComponentInChildren<tk2dTextMesh>().text = decoy.ToString();
						i++;
					}
				}
			}else{
				i++;
			}
		}
	}
	
	private bool contains(int[] array, int numToCheck){
		for(int i=0; i<array.Length; i++){
			if(numToCheck == array[i])
				return true;
		}
		return false;
	}
	
	private bool contains(GameObject[] array, int numToCheck){
		for(int i=0; i<array.Length; i++){
			// Every cell is parsed, so each cell text must be an integer, which clean and the fill
			// steps keep true.
			if(Int32.Parse(array[i].GetComponentInChildren<tk2dTextMesh>().text) == numToCheck)
				return true;
		}
		return false;
	}
	
	protected void clean(){
		foreach(GameObject gb in arrayMultiples){
			gb.GetComponentInChildren<tk2dTextMesh>().text = "0";
			gb.GetComponentInChildren<tk2dTextMesh>().color = Color.white;
			gb.GetComponent<tk2dUISoundItem>().clickButtonSound = errorSound;
		}
		foreach(GameObject gb in arrayNum){
			gb.GetComponentInChildren<tk2dTextMesh>().text = "0";
		}
		GameObject.Find("AndOr").GetComponent<tk2dTextMesh>().text = "---";
		CheckClick.setGreenCells(0);
	}
	
	protected void cleanPoints(){
		CheckClick.solChecked = 0;
		CheckClick.penaltyPoints = 0;
	}
	
	protected void calcANDSolutions(int n1, int n2){
		// Every multiple of n1*n2 is a multiple of both, e.g. 2*3=6 gives 6 to 60.
		int product = n1*n2;
		solutions = new int[nSolutions];
		int sol;
		for(int i=0; i<solutions.Length;){
			sol = product*UnityEngine.Random.Range(1,11);
			if(!contains(solutions,sol)){
				solutions[i] = sol;
				i++;
			}
		}
	}
	
	protected void calcORSolutions(int n1, int n2){
		solutions = new int[nSolutions];
		int combin, sol;
		// Each attempt multiplies n1 or n2, picked at random, by 1..10. Duplicates such as 2*3 and
		// 3*2 are rejected, so i only advances on a new value.
		for(int i=0; i<solutions.Length;){
			combin = UnityEngine.Random.Range(0,2);
			if(combin==0){
				sol = n1*UnityEngine.Random.Range(1,11);
				if(!contains(solutions,sol)){
					solutions[i] = sol;
					i++;
				}
			}else{
				sol = n2*UnityEngine.Random.Range(1,11);
				if(!contains(solutions,sol)){
					solutions[i] = sol;
					i++;
				}
			}
		}
	}
	
	public int[] getSolutions(){
		return solutions;
	}
	
	protected void restartScene(){
		Application.LoadLevel(Application.loadedLevelName);
	}
}
