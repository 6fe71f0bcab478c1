using System;
using System.IO;
using Heyzap;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One class, so the tests run one at a time: they share the static state of the game and the SDKs.
public class MissionTests {

	private Collider player = Tagged ("Player");
	private Collider enemy = Tagged ("Enemy");

	public MissionTests () {
		SceneManager.LoadScene (0);
		HEYZAPADS.Instance = null;
	}

	[Fact]
	public void LevelStartAndGameManagerAwakeClearTheMissionState () {
		Dirty ();
		EnemyCheck level = StartLevel (10, 2);
		Assert.Equal (new object[] { 0, 10, 0, 2, 0, false, false, false }, State ());
		Assert.False (level.exitPoint.activeSelf);
		Dirty ();
		Add<GameManager> ("GameManager").gameObject.SendMessage ("Awake");
		Assert.Equal (new object[] { 0, 0, 0, 0, 0, false, false, false }, State ());
	}

	[Fact]
	public void PickingUpABombCountsItAndShowsThePanelForThreeSeconds () {
		StartLevel (10, 2);
		GameManager.deadEnemyCount = 4;
		GetBomb bomb = Bomb ();
		bomb.OnTriggerEnter (player);
		Assert.Equal (1, GameManager.missionObjectives);
		Assert.False (bomb.gameObject.GetComponent<MapMarker> ().isActive || bomb.gameObject.GetComponent<BoxCollider> ().enabled);
		Assert.Equal ("Objectives Completed 1/2\n\nRemaining Enemies: 6", bomb.objectiveText.text);
		Assert.True (bomb.panelText.activeSelf && bomb.objectiveSFX.isPlaying);
		Assert.Equal (0f, bomb.objectiveText.alpha);
		Assert.False (bomb.bombs.activeSelf || bomb.particles.activeSelf);
		Engine.Step (2f);
		Assert.True (bomb.panelText.activeSelf);
		Engine.Step (1f);
		Assert.False (bomb.panelText.activeSelf);
		Assert.Equal (1f, bomb.objectiveText.alpha);
	}

	[Fact]
	public void DrivingIntoTheVehicleBlowsItUpAndHandsTheMarkerToTheExit () {
		DetonateBomb bomb = Vehicle ();
		bomb.OnTriggerEnter (player);
		Assert.False (bomb.gameObject.GetComponent<MapMarker> ().isActive);
		Assert.True (bomb.exitParticle.GetComponent<MapMarker> ().isActive);
		Assert.Equal (new[] { true, false, false, true, true, true }, Array.ConvertAll (new[] { bomb.explosionSFX, bomb.vehicle, bomb.particle, bomb.destroyedVehicle, bomb.PFX, bomb.exitParticle }, o => o.activeSelf));
	}

	[Fact]
	public void OnlyThePlayerTriggersABombTheVehicleOrTheExit () {
		StartLevel (2, 2);
		GetBomb bomb = Bomb ();
		DetonateBomb vehicle = Vehicle ();
		ExitPoint exit = Exit ();
		bomb.OnTriggerEnter (enemy);
		vehicle.OnTriggerEnter (enemy);
		exit.OnTriggerEnter (enemy);
		Assert.Equal (0, GameManager.missionObjectives);
		Assert.True (bomb.gameObject.GetComponent<BoxCollider> ().enabled && bomb.bombs.activeSelf);
		Assert.True (vehicle.vehicle.activeSelf && !vehicle.exitParticle.activeSelf);
		Assert.True (exit.gameObject.GetComponent<BoxCollider> ().enabled);
		Assert.Equal (0, SceneManager.GetActiveScene ().buildIndex);
	}

	[Fact]
	public void TheMissionCompletesOnceEveryEnemyIsDeadAndEveryObjectiveDone () {
		EnemyCheck level = StartLevel (2, 1);
		MapMarker marker = level.exitPoint.GetComponent<MapMarker> ();
		GameManager.missionObjectives = 1;
		level.gameObject.SendMessage ("Update");
		Assert.False (GameManager.gameComplete || level.exitPoint.activeSelf || marker.isActive);
		GameManager.missionObjectives = 0;
		GameManager.deadEnemyCount = 2;
		level.gameObject.SendMessage ("Update");
		Assert.False (GameManager.gameComplete || level.exitPoint.activeSelf || marker.isActive);
		GameManager.missionObjectives = 1;
		level.gameObject.SendMessage ("Update");
		Assert.True (GameManager.gameComplete && level.exitPoint.activeSelf && marker.isActive);
		marker.isActive = false;
		level.gameObject.SendMessage ("Update");
		Assert.False (marker.isActive);
	}

	[Fact]
	public void ReachingTheExitLoadsTheSuccessSceneAndShowsAnInterstitial () {
		StartAds ("exit-key");
		ExitPoint exit = Exit ();
		exit.OnTriggerEnter (player);
		Assert.False (exit.gameObject.GetComponent<BoxCollider> ().enabled || exit.particles.activeSelf);
		Assert.Equal (8, SceneManager.GetActiveScene ().buildIndex);
		Assert.False (HZInterstitialAd.IsAvailable ());
		Assert.True (HZVideoAd.IsAvailable ());
	}

	[Fact]
	public void ThePlayersDeathLoadsTheFailureSceneAndShowsAnInterstitialOnce () {
		StartAds ("death-key");
		EnemyCheck level = StartLevel (2, 2);
		GameManager.playerdead = true;
		level.gameObject.SendMessage ("Update");
		Assert.False (GameManager.playerdead || HZInterstitialAd.IsAvailable ());
		Assert.Equal (9, SceneManager.GetActiveScene ().buildIndex);
		SceneManager.LoadScene (0);
		level.gameObject.SendMessage ("Update");
		Assert.Equal (0, SceneManager.GetActiveScene ().buildIndex);
		Assert.True (HZVideoAd.IsAvailable ());
	}

	[Fact]
	public void TheFirstHeyzapObjectStaysAndStartsTheSdkWithItsKey () {
		HEYZAPADS first = StartAds ("first-key");
		HEYZAPADS second = Add<HEYZAPADS> ("Ads");
		second.gameObject.SendMessage ("Awake");
		Assert.Same (first, HEYZAPADS.Instance);
		Assert.True (second.gameObject.destroyed && !first.gameObject.destroyed);
		Assert.Equal ("first-key", HeyzapAds.publisherKey);
	}

	[Fact]
	public void EachAdButtonShowsTheFirstLoadedTypeInItsOwnOrderElseFetchesAgain () {
		HEYZAPADS ads = StartAds ("button-key");
		Assert.Equal (new[] { "HZInterstitialAd shown", "HZVideoAd shown", "HZIncentivizedAd shown", "" }, Shows (ads._ADShowHeyzapinteritilail));
		Assert.Equal (new[] { "HZVideoAd shown", "HZInterstitialAd shown", "HZIncentivizedAd shown", "" }, Shows (ads._ADShowhyzapVidio));
		Assert.Equal (new[] { "HZIncentivizedAd shown", "HZVideoAd shown", "HZInterstitialAd shown", "" }, Shows (ads._ADShowHZIncentivizedAd));
		Assert.Contains ("test suite opens", Output (ads.SDKTEST));
	}

	[Fact]
	public void VungleAnswersOnTheNextStepAndPlaysThePlacementOnce () {
		VungleAds ads = Add<VungleAds> ("Vungle");
		Assert.Equal ("Initializing the Vungle SDK", Output (() => ads.gameObject.SendMessage ("Start")).Trim ());
		Assert.Equal ("VUNGLE_APP_ID_PLACEHOLDER", Vungle.appId);
		string init = Output (() => Engine.Step (0f));
		Assert.Contains ("SDK initialized", init);
		Assert.Contains ("placementID DEFAULT52538. Now: True", init);
		Assert.Empty (Output (ads.onPlayPlacement1));
		string play = Output (() => Engine.Step (0f));
		Assert.Contains ("Ad DEFAULT52538 is starting", play);
		Assert.Contains ("was call to action clicked:False, is completed view:True", play);
		Assert.Contains ("placementID DEFAULT52538. Now: False", play);
		ads.onPlayPlacement1 ();
		Assert.Contains ("Log: No ad to play for placement DEFAULT52538", Output (() => Engine.Step (0f)));
	}

	private static T Add<T> (string name) where T : Component, new () {
		return new GameObject (name).AddComponent<T> ();
	}

	private static Collider Tagged (string tag) {
		return new GameObject (tag) { tag = tag }.AddComponent<BoxCollider> ();
	}

	private static GameObject Hidden (string name) {
		GameObject hidden = new GameObject (name);
		hidden.SetActive (false);
		return hidden;
	}

	private static EnemyCheck StartLevel (int enemies, int objectives) {
		EnemyCheck level = Add<EnemyCheck> ("Level");
		level.totalenemies = enemies;
		level.numOfObjectives = objectives;
		level.exitPoint = new GameObject ("Exit");
		level.exitPoint.AddComponent<MapMarker> ();
		level.gameObject.SendMessage ("Start");
		return level;
	}

	private static GetBomb Bomb () {
		GetBomb bomb = Add<GetBomb> ("Bomb");
		bomb.gameObject.AddComponent<MapMarker> ().isActive = true;
		bomb.gameObject.AddComponent<BoxCollider> ();
		bomb.bombs = new GameObject ("Bomb mesh");
		bomb.particles = new GameObject ("Sparkles");
		bomb.objectiveSFX = bomb.gameObject.AddComponent<AudioSource> ();
		bomb.panelText = Hidden ("Panel");
		bomb.objectiveText = bomb.panelText.AddComponent<Text> ();
		return bomb;
	}

	private static DetonateBomb Vehicle () {
		DetonateBomb bomb = Add<DetonateBomb> ("Vehicle bomb");
		bomb.gameObject.AddComponent<MapMarker> ().isActive = true;
		bomb.vehicle = new GameObject ("Vehicle");
		bomb.particle = new GameObject ("Sparkle");
		bomb.explosionSFX = Hidden ("Explosion");
		bomb.destroyedVehicle = Hidden ("Wreck");
		bomb.PFX = Hidden ("Fire");
		bomb.exitParticle = Hidden ("Exit particle");
		bomb.exitParticle.AddComponent<MapMarker> ();
		return bomb;
	}

	private static ExitPoint Exit () {
		ExitPoint exit = Add<ExitPoint> ("Exit");
		exit.gameObject.AddComponent<BoxCollider> ();
		exit.particles = new GameObject ("Sparkles");
		return exit;
	}

	private static HEYZAPADS StartAds (string key) {
		HEYZAPADS ads = Add<HEYZAPADS> ("Ads");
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
		return Array.ConvertAll (new[] { press, press, press, press }, p => Output (p).Trim ());
	}

	private static string Output (Action action) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}
}
