/*
 * Collects one objective when the player enters the trigger: counts it, turns off its marker,
 * collider and visuals, and shows a progress panel that fades out over three seconds before a
 * coroutine hides it and restores the text alpha.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GetBomb : MonoBehaviour {

	/// <summary>
	/// The sparkles are placed on the bombs and it is linked to the bike. On collision what happens?
	/// </summary>
	public GameObject bombs;
	public GameObject particles;
	public AudioSource objectiveSFX;
	public GameObject panelText;
	public Text objectiveText;

	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			GameManager.objectiveCounter++;
			gameObject.GetComponent<MapMarker> ().isActive = false;
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			// For example, objective 1 of 3 with 5 of 8 enemies dead reads 1/3 and Remaining
			// Enemies: 3.
			objectiveText.text = "Objectives Completed " + GameManager.objectiveCounter + "/" + GameManager.totalObjectives + "\n\nRemaining Enemies: " + (GameManager.totalEnemyCount - GameManager.deadEnemyCount);
			panelText.SetActive (true);
			objectiveText.CrossFadeAlpha (0, 3f, true);
			objectiveSFX.Play ();
			bombs.SetActive (false);
			particles.SetActive (false);
			// EnemyCheck compares this count, not objectiveCounter, with totalObjectives.
			GameManager.missionObjectives++;
			StartCoroutine (disableText ());
		}
	}

	IEnumerator disableText()
	{
		yield return new WaitForSeconds (3f);
		panelText.SetActive (false);
		objectiveText.CrossFadeAlpha (1, 0.01f, true);
		yield return null;
	}
}
