using UnityEngine;
/// <summary>
/// Holds the opponent's points and penalties as its last message brought them.
/// </summary>
public class FinalData : MonoBehaviour {

	private int otherTotalPoints;
	private int otherTotalPenalties;

	public void setOtherTotals(int points, int penalties){
		otherTotalPoints = points;
		otherTotalPenalties = penalties;
	}

	public int getOtherTotalPoints(){
		return otherTotalPoints;
	}

	public int getOtherTotalPenalties(){
		return otherTotalPenalties;
	}
}
