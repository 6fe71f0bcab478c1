/*
 * Builds a level's scene out of plain GameObjects: an exit point, a level object given the enemy
 * and objective counts, two bombs that both write into one hidden objectives panel, and a vehicle
 * bomb whose explosion sound, wreck, fire and exit particle start inactive. The constructor wires
 * every field before it sends the level Start. Update forwards one frame to the level, so a host
 * calls it once per frame.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The objects a level's scene holds, with their inspector values: the level with its exit point,
/// two bombs sharing the objectives panel, and the vehicle. Made, it sends the level Start.
/// </summary>
public class Mission {

	public EnemyCheck level;
	public GameObject exitPoint;
	public Text objectiveText;
	public GetBomb[] bombs;
	public DetonateBomb vehicleBomb;

	/// <summary>
	/// The counts reach the level's totalenemies and numOfObjectives before Start is sent at the
	/// end, so Start sees them.
	/// </summary>
	public Mission (int enemies, int objectives) {
		exitPoint = new GameObject ("Exit point");
		exitPoint.AddComponent<ExitPoint> ().particles = new GameObject ("Exit sparkles");
		exitPoint.AddComponent<MapMarker> ();
		exitPoint.AddComponent<BoxCollider> ();
		level = new GameObject ("Level").AddComponent<EnemyCheck> ();
		level.totalenemies = enemies;
		level.numOfObjectives = objectives;
		level.exitPoint = exitPoint;
		objectiveText = Hidden ("Objectives panel").AddComponent<Text> ();
		bombs = new[] { Bomb ("Bomb 1"), Bomb ("Bomb 2") };
		vehicleBomb = new GameObject ("Vehicle bomb").AddComponent<DetonateBomb> ();
		vehicleBomb.gameObject.AddComponent<MapMarker> ().isActive = true;
		vehicleBomb.vehicle = new GameObject ("Vehicle");
		vehicleBomb.particle = new GameObject ("Bomb sparkle");
		vehicleBomb.explosionSFX = Hidden ("Explosion sound");
		vehicleBomb.destroyedVehicle = Hidden ("Wreck");
		vehicleBomb.PFX = Hidden ("Fire");
		vehicleBomb.exitParticle = Hidden ("Exit particle");
		vehicleBomb.exitParticle.AddComponent<MapMarker> ();
		// This is sent last so that Start finds the exit point and counts already in place.
		level.gameObject.SendMessage ("Start");
	}

	public void Update () {
		level.gameObject.SendMessage ("Update");
	}

	/// <summary>
	/// Each bomb gets an active marker, a collider, its own mesh and sparkles objects, and an audio
	/// source on itself, but shares the one panel.
	/// </summary>
	private GetBomb Bomb (string name) {
		GetBomb bomb = new GameObject (name).AddComponent<GetBomb> ();
		bomb.gameObject.AddComponent<MapMarker> ().isActive = true;
		bomb.gameObject.AddComponent<BoxCollider> ();
		bomb.bombs = new GameObject (name + " mesh");
		bomb.particles = new GameObject (name + " sparkles");
		bomb.objectiveSFX = bomb.gameObject.AddComponent<AudioSource> ();
		bomb.panelText = objectiveText.gameObject;
		bomb.objectiveText = objectiveText;
		return bomb;
	}

	/// <summary>
	/// The object is made inactive at once; the scripts are left to show it.
	/// </summary>
	private static GameObject Hidden (string name) {
		GameObject hidden = new GameObject (name);
		hidden.SetActive (false);
		return hidden;
	}
}
