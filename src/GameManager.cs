using UnityEngine;

/// <summary>
/// Static mission state shared by EnemyCheck and GetBomb. The mission completes when deadEnemyCount
/// equals totalEnemyCount and missionObjectives equals totalObjectives.
/// </summary>
public class GameManager : MonoBehaviour {

	public static int deadEnemyCount =0;	//For the mission, count the dead enemies
	public static int totalEnemyCount;	//For the mission, count the enemies that spawned in the level
	public static int missionObjectives; //For the mission, count the objectives in the level
	public static int totalObjectives; //For the mission, count the total objectives in the level
	public static bool gameFail;
	public static bool gameComplete;
	public static bool playerdead;
	public static int objectiveCounter;

	void Awake()
	{
		deadEnemyCount = 0;
		totalEnemyCount = 0;
		missionObjectives = 0;
		totalObjectives = 0;
		objectiveCounter = 0;
		gameFail = false;
		gameComplete = false;
		playerdead = false;
	}
}
