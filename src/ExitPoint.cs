/*
 * Disables its own collider when the player enters so it fires only once, hides the particles and
 * starts the scene load.
 */
using UnityEngine;

public class ExitPoint : MonoBehaviour {

	public GameObject particles;
	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			particles.SetActive (false);
			LoadingScreenManager.LoadScene (8); // Success
            HEYZAPADS.Instance._ADShowHeyzapinteritilail();	
        }
	}
}
