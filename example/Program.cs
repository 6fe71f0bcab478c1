// The start: does the engine's part for one level and prints after each step what the scripts
// left behind. The scripts do all the rest.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

Mission mission = null;
GameObject adsObject = new GameObject ("Ads");
HEYZAPADS heyzap = adsObject.AddComponent<HEYZAPADS> ();
heyzap.HeyzapKey = "example-publisher-key";
VungleAds vungle = adsObject.AddComponent<VungleAds> ();
// Awake is sent before Start, as the engine does, and each message reaches both ad components on
// this one object.
adsObject.SendMessage ("Awake");
adsObject.SendMessage ("Start");
Frame ("ads started");

Collider player = new GameObject ("Player") { tag = "Player" }.AddComponent<BoxCollider> ();
// This gives a trigger a collider whose tag is not Player.
Collider traffic = new GameObject ("Traffic") { tag = "Traffic" }.AddComponent<BoxCollider> ();
LoadLevel ();
mission.bombs[0].OnTriggerEnter (traffic);
Frame ("traffic drives into bomb 1");
GameManager.deadEnemyCount++;
Frame ("enemy 1 killed");
GameManager.deadEnemyCount++;
Frame ("enemy 2 killed");
mission.bombs[0].OnTriggerEnter (player);
Frame ("player picks up bomb 1");
mission.bombs[1].OnTriggerEnter (player);
Frame ("player picks up bomb 2");
// Three seconds move the clock past the waits that the pickups started.
Engine.Step (3f);
Frame ("3 s later");
mission.vehicleBomb.OnTriggerEnter (player);
Frame ("player drives into the vehicle");
mission.exitPoint.GetComponent<ExitPoint> ().OnTriggerEnter (player);
Frame ("player reaches the exit");
heyzap._ADShowhyzapVidio ();
Frame ("video button");
heyzap._ADShowHZIncentivizedAd ();
Frame ("reward button");
heyzap._ADShowhyzapVidio ();
Frame ("video button, no ad loaded: the SDK starts again and fetches");
heyzap.SDKTEST ();
Frame ("test suite button");
vungle.onPlayPlacement1 ();
Frame ("Vungle button");

// A second level follows: a fresh GameManager's Awake clears the static counters, and mission is
// replaced, while the first level's objects stay.
LoadLevel ();
GameManager.playerdead = true;
Frame ("player killed");

// Awake comes before the Mission's level Start, in the engine's order.
void LoadLevel () {
	new GameObject ("GameManager").AddComponent<GameManager> ().gameObject.SendMessage ("Awake");
	mission = new Mission (2, 2);
	Frame ("level started: 2 enemies, 2 objectives");
}

// One frame: Update on the level and the ads, then the clock moves on.
void Frame (string step) {
	// The level updates before the ads. The 0.02 s step then resumes every due coroutine, and an
	// SDK answer that yields null is due on this step.
	mission?.Update ();
	adsObject.SendMessage ("Update");
	Engine.Step (0.02f);
	// The panel's two lines are joined, so "Objectives Completed 1/2\n\nRemaining Enemies: 6"
	// prints as "Objectives Completed 1/2 / Remaining Enemies: 6".
	string panel = mission == null || !mission.objectiveText.gameObject.activeSelf ? "-" : mission.objectiveText.text.Replace ("\n\n", " / ");
	Console.WriteLine ("> " + step + " | panel: " + panel + " | exit shown: " + (mission != null && mission.exitPoint.activeSelf)
		+ " | exit particle: " + (mission != null && mission.vehicleBomb.exitParticle.activeSelf) + " | scene: " + SceneManager.GetActiveScene ().buildIndex);
}
