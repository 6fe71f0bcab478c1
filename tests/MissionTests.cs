using System;
using System.IO;
using Heyzap;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class, so the tests run one at a time: they share the static state of the game and the SDKs.
// The levels are made as the example makes them.
public class MissionTests {

	/// <summary>
	/// Each test gets fresh colliders, tagged by Tagged with the tag as the object's name.
	/// </summary>
	private Collider player = Tagged ("Player");
	private Collider enemy = Tagged ("Enemy");

	/// <summary>
	/// The scene index and the Heyzap singleton are reset here, because earlier tests may have
	/// loaded a scene or kept an instance.
	/// </summary>
	public MissionTests () {
		SceneManager.LoadScene (0);
		HEYZAPADS.Instance = null;
	}

	[Fact]
	public void LevelStartAndGameManagerAwakeClearTheMissionState () {
		Mission mission = new Mission (10, 2);
		// Dirty sets every counter to 3 and every flag to true, so a 0 or false afterwards proves
		// a reset.
		Dirty ();
		mission.level.gameObject.SendMessage ("Start");
		// The order follows State. Start copies 10 and 2 into the totals and clears the rest.
		Assert.Equal (new object[] { 0, 10, 0, 2, 0, false, false, false }, State ());
		Assert.False (mission.exitPoint.activeSelf);
		Dirty ();
		new GameObject ("GameManager").AddComponent<GameManager> ().gameObject.SendMessage ("Awake");
		// Awake clears the totals as well.
		Assert.Equal (new object[] { 0, 0, 0, 0, 0, false, false, false }, State ());
	}

	[Fact]
	public void PickingUpABombCountsItAndShowsThePanelForThreeSeconds () {
		Mission mission = new Mission (10, 2);
		// With 4 of 10 enemies dead, one pickup gives the panel "1/2" and "Remaining Enemies: 6".
		GameManager.deadEnemyCount = 4;
		GetBomb bomb = mission.bombs[0];
		bomb.OnTriggerEnter (player);
		Assert.Equal (1, GameManager.missionObjectives);
		Assert.False (bomb.gameObject.GetComponent<MapMarker> ().isActive || bomb.gameObject.GetComponent<BoxCollider> ().enabled);
		Assert.Equal ("Objectives Completed 1/2\n\nRemaining Enemies: 6", bomb.objectiveText.text);
		Assert.True (bomb.panelText.activeSelf && bomb.objectiveSFX.isPlaying);
		Assert.Equal (0f, bomb.objectiveText.alpha);
		Assert.False (bomb.bombs.activeSelf || bomb.particles.activeSelf);
		// Stepping 2 s and then 1 s shows the panel still up at 2 s, hidden at 3 s, and faded back
		// to 1.
		Engine.Step (2f);
		Assert.True (bomb.panelText.activeSelf);
		Engine.Step (1f);
		Assert.False (bomb.panelText.activeSelf);
		Assert.Equal (1f, bomb.objectiveText.alpha);
	}

	[Fact]
	public void DrivingIntoTheVehicleBlowsItUpAndHandsTheMarkerToTheExit () {
		DetonateBomb bomb = new Mission (2, 2).vehicleBomb;
		bomb.OnTriggerEnter (player);
		Assert.False (bomb.gameObject.GetComponent<MapMarker> ().isActive);
		Assert.True (bomb.exitParticle.GetComponent<MapMarker> ().isActive);
		// The order is explosion sound, vehicle, bomb sparkle, wreck, fire, exit particle.
		Assert.Equal (new[] { true, false, false, true, true, true }, Array.ConvertAll (new[] { bomb.explosionSFX, bomb.vehicle, bomb.particle, bomb.destroyedVehicle, bomb.PFX, bomb.exitParticle }, o => o.activeSelf));
	}

	[Fact]
	public void OnlyThePlayerTriggersABombTheVehicleOrTheExit () {
		Mission mission = new Mission (2, 2);
		mission.bombs[0].OnTriggerEnter (enemy);
		mission.vehicleBomb.OnTriggerEnter (enemy);
		mission.exitPoint.GetComponent<ExitPoint> ().OnTriggerEnter (enemy);
		Assert.Equal (0, GameManager.missionObjectives);
		Assert.True (mission.bombs[0].gameObject.GetComponent<BoxCollider> ().enabled && mission.bombs[0].bombs.activeSelf);
		Assert.True (mission.vehicleBomb.vehicle.activeSelf && !mission.vehicleBomb.exitParticle.activeSelf);
		Assert.True (mission.exitPoint.GetComponent<BoxCollider> ().enabled);
		Assert.Equal (0, SceneManager.GetActiveScene ().buildIndex);
	}

	[Fact]
	public void TheMissionCompletesOnceEveryEnemyIsDeadAndEveryObjectiveDone () {
		// With one objective needed, the checks below trace this: 1 objective and 0 dead is not
		// complete, 0 objectives and 2 dead is not complete, and 1 objective with 2 dead is
		// complete.
		Mission mission = new Mission (2, 1);
		MapMarker marker = mission.exitPoint.GetComponent<MapMarker> ();
		GameManager.missionObjectives = 1;
		mission.Update ();
		Assert.False (GameManager.gameComplete || mission.exitPoint.activeSelf || marker.isActive);
		GameManager.missionObjectives = 0;
		GameManager.deadEnemyCount = 2;
		mission.Update ();
		Assert.False (GameManager.gameComplete || mission.exitPoint.activeSelf || marker.isActive);
		GameManager.missionObjectives = 1;
		mission.Update ();
		Assert.True (GameManager.gameComplete && mission.exitPoint.activeSelf && marker.isActive);
		marker.isActive = false;
		// Once the mission is complete, a further Update leaves the cleared marker off.
		mission.Update ();
		Assert.False (marker.isActive);
	}

	[Fact]
	public void ReachingTheExitLoadsTheSuccessSceneAndShowsAnInterstitial () {
		StartAds ("exit-key");
		GameObject exitPoint = new Mission (2, 2).exitPoint;
		exitPoint.GetComponent<ExitPoint> ().OnTriggerEnter (player);
		Assert.False (exitPoint.GetComponent<BoxCollider> ().enabled || exitPoint.GetComponent<ExitPoint> ().particles.activeSelf);
		Assert.Equal (8, SceneManager.GetActiveScene ().buildIndex);
		// HZAd.Show clears the loaded flag, so an unavailable interstitial shows one was shown,
		// while the video stays loaded.
		Assert.False (HZInterstitialAd.IsAvailable ());
		Assert.True (HZVideoAd.IsAvailable ());
	}

	[Fact]
	public void ThePlayersDeathLoadsTheFailureSceneAndShowsAnInterstitialOnce () {
		StartAds ("death-key");
		Mission mission = new Mission (2, 2);
		GameManager.playerdead = true;
		mission.Update ();
		Assert.False (GameManager.playerdead || HZInterstitialAd.IsAvailable ());
		Assert.Equal (9, SceneManager.GetActiveScene ().buildIndex);
		// The scene is set back to 0 and updated again; it staying at 0 shows that the death is
		// handled only once.
		SceneManager.LoadScene (0);
		mission.Update ();
		Assert.Equal (0, SceneManager.GetActiveScene ().buildIndex);
		Assert.True (HZVideoAd.IsAvailable ());
	}

	[Fact]
	public void TheFirstHeyzapObjectStaysAndStartsTheSdkWithItsKey () {
		HEYZAPADS first = StartAds ("first-key");
		// The second object gets only Awake, so the publisher key can come only from the first
		// one's Start.
		HEYZAPADS second = new GameObject ("Ads").AddComponent<HEYZAPADS> ();
		second.gameObject.SendMessage ("Awake");
		Assert.Same (first, HEYZAPADS.Instance);
		Assert.True (second.gameObject.destroyed && !first.gameObject.destroyed);
		Assert.Equal ("first-key", HeyzapAds.publisherKey);
	}

	[Fact]
	public void EachAdButtonShowsTheFirstLoadedTypeInItsOwnOrderElseFetchesAgain () {
		HEYZAPADS ads = StartAds ("button-key");
		// A press that finds no type loaded prints nothing, so the fourth line is "". The next
		// button's first press shows an ad again, so the types are loaded again in between.
		Assert.Equal (new[] { "HZInterstitialAd shown", "HZVideoAd shown", "HZIncentivizedAd shown", "" }, Shows (ads._ADShowHeyzapinteritilail));
		Assert.Equal (new[] { "HZVideoAd shown", "HZInterstitialAd shown", "HZIncentivizedAd shown", "" }, Shows (ads._ADShowhyzapVidio));
		Assert.Equal (new[] { "HZIncentivizedAd shown", "HZVideoAd shown", "HZInterstitialAd shown", "" }, Shows (ads._ADShowHZIncentivizedAd));
		Assert.Contains ("test suite opens", Output (ads.SDKTEST));
	}

	[Fact]
	public void VungleAnswersOnTheNextStepAndPlaysThePlacementOnce () {
		VungleAds ads = new GameObject ("Vungle").AddComponent<VungleAds> ();
		// The init answer is not in this output: Answer yields null first, so it only runs on the
		// next Step.
		Assert.Equal ("Initializing the Vungle SDK", Output (() => ads.gameObject.SendMessage ("Start")).Trim ());
		Assert.Equal ("VUNGLE_APP_ID_PLACEHOLDER", Vungle.appId);
		string init = Output (Step);
		Assert.Contains ("SDK initialized", init);
		Assert.Contains ("placementID DEFAULT52538. Now: True", init);
		// Playing prints nothing during the call; the answers come with the next Step.
		Assert.Empty (Output (ads.onPlayPlacement1));
		string play = Output (Step);
		Assert.Contains ("Ad DEFAULT52538 is starting", play);
		Assert.Contains ("was call to action clicked:False, is completed view:True", play);
		Assert.Contains ("placementID DEFAULT52538. Now: False", play);
		// The first play removed the placement from the playable list, so this play gets only the
		// log answer.
		ads.onPlayPlacement1 ();
		Assert.Contains ("Log: No ad to play for placement DEFAULT52538", Output (Step));
	}

	private static Collider Tagged (string tag) {
		return new GameObject (tag) { tag = tag }.AddComponent<BoxCollider> ();
	}

	private static void Step () {
		// A step of 0 leaves the clock where it was, yet a coroutine that yielded null has
		// resumeAt equal to the time and so is resumed.
		Engine.Step (0f);
	}

	private static HEYZAPADS StartAds (string key) {
		HEYZAPADS ads = new GameObject ("Ads").AddComponent<HEYZAPADS> ();
		ads.HeyzapKey = key;
		ads.gameObject.SendMessage ("Awake");
		ads.gameObject.SendMessage ("Start");
		return ads;
	}

	private static void Dirty () {
		GameManager.deadEnemyCount = GameManager.totalEnemyCount = GameManager.missionObjectives = 3;
		GameManager.totalObjectives = GameManager.objectiveCounter = 3;
		GameManager.gameFail = GameManager.gameComplete = GameManager.playerdead = true;
	}

	private static object[] State () {
		return new object[] { GameManager.deadEnemyCount, GameManager.totalEnemyCount, GameManager.missionObjectives, GameManager.totalObjectives,
			GameManager.objectiveCounter, GameManager.gameFail, GameManager.gameComplete, GameManager.playerdead };
	}

	// What four presses of an ad button show, one line a press.
	private static string[] Shows (Action press) {
		// Each press's output is captured and trimmed on its own, so one array entry stands for
		// one press.
		return Array.ConvertAll (new[] { press, press, press, press }, p => Output (p).Trim ());
	}

	private static string Output (Action action) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			action ();
		} finally {
			// Restoring in finally keeps later output on the real console even if the action
			// throws.
			Console.SetOut (console);
		}
		return output.ToString ();
	}
}
