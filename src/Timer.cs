using UnityEngine;
using System;
/// <summary>
/// Counts the game's 60 seconds down on "TimerLabel"; when time is up, or when it is stopped, the game
/// ends once with the result window.
/// </summary>
public class Timer : MonoBehaviour {

	private float timeLeft = 60;
	private bool running;

	private void startTimer(){
		running = true;
	}

	private void stopTimer(){
		if(running){
			running = false;
			GameObject.Find("Results").GetComponent<Results>().showResult();
		}
	}

	private void Update(){
		if(running){
			timeLeft = Math.Max(0, timeLeft - Time.deltaTime);
			GameObject.Find("TimerLabel").GetComponent<tk2dTextMesh>().text = Math.Ceiling(timeLeft).ToString();
			if(timeLeft == 0){
				stopTimer();
			}
		}
	}
}
