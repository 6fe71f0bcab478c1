/*
 * Runs the mission's win and loss checks against the static GameManager counters: Start zeroes
 * them and loads this level's enemy and objective totals, and Update polls them every frame,
 * showing the exit once both totals are met and starting a scene load when the player dies.
 */
using UnityEngine;

public class EnemyCheck : MonoBehaviour {

	public int numOfObjectives;
	public GameObject exitPoint;
	public int totalenemies;
	private bool completeCheck;
	private bool exitMarkerPending;

	void Start () {
		GameManager.deadEnemyCount = 0;
		GameManager.totalEnemyCount = 0;
		GameManager.missionObjectives = 0;
		GameManager.totalObjectives = 0;
		GameManager.objectiveCounter = 0;
		GameManager.gameFail = false;
		GameManager.gameComplete = false;
		GameManager.playerdead = false;
		GameManager.totalEnemyCount = totalenemies;
		GameManager.totalObjectives = numOfObjectives;
		exitPoint.SetActive (false);
		completeCheck = false;
		exitMarkerPending = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (GameManager.totalEnemyCount == GameManager.deadEnemyCount) {
			// Never reset, so it stays true once the counts have matched; with totalenemies at 0
			// it is set on the first frame.
			completeCheck = true;
		}
		// check active enemies and active objectives;
		if (completeCheck && GameManager.totalObjectives == GameManager.missionObjectives) {
			GameManager.gameComplete = true;
			exitPoint.SetActive (true);
			// exitMarkerPending limits turning on the exit map marker to the first completed frame.
			if (exitMarkerPending) {
				exitPoint.GetComponentInChildren<MapMarker> ().isActive = true;
				exitMarkerPending = false;
			}
		}
		if (GameManager.playerdead) {
			// Cleared before loading so that later frames do not request the load again.
			GameManager.playerdead = false;
			HEYZAPADS.Instance._ADShowHeyzapinteritilail();
			LoadingScreenManager.LoadScene (9); //--Dead
		}
	}
}
