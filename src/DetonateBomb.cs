/*
 * Replaces the vehicle with its destroyed version when the player enters this trigger, starts the
 * explosion effects and sound, and moves the active map marker from this object to the exit.
 */
using UnityEngine;

public class DetonateBomb : MonoBehaviour {

	public GameObject vehicle;
	public GameObject PFX;
	public GameObject destroyedVehicle;
	public GameObject particle;
	public GameObject exitParticle;
	public GameObject explosionSFX;

	public void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			gameObject.GetComponent<MapMarker>().isActive = false;    
			// The true argument searches inactive children, because exitParticle is only switched
			// on a few lines later.
			exitParticle.GetComponentInChildren<MapMarker>(true).isActive = true;
			explosionSFX.SetActive (true);
			vehicle.SetActive (false);
			particle.SetActive (false);
			destroyedVehicle.SetActive (true);
			PFX.SetActive (true);
			exitParticle.SetActive (true);
		}
	}
}
