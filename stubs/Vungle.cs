// Stand-in for the Vungle ad SDK: plays no ads and calls nothing outside. Like the real plugin it
// answers after the call has returned, on the engine's next step.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AdFinishedEventArgs {
	public bool WasCallToActionClicked;
	public bool IsCompletedView;
}

public class Vungle {
	public static event Action onInitializeEvent;
	public static event Action<string, bool> adPlayableEvent;
	public static event Action<string> onAdStartedEvent;
	public static event Action<string, AdFinishedEventArgs> onAdFinishedEvent;
	public static event Action<string> onLogEvent;

	public static string appId;
	// The placements that hold a playable ad.
	private static List<string> playable = new List<string> ();

	public static void init (string appId, string[] placements) {
		Vungle.appId = appId;
		playable = new List<string> (placements);
		Answer (() => {
			onInitializeEvent?.Invoke ();
			foreach (string placementID in placements) {
				adPlayableEvent?.Invoke (placementID, true);
			}
		});
	}

	public static void playAd (string placementID) {
		if (!playable.Remove (placementID)) {
			Answer (() => onLogEvent?.Invoke ("No ad to play for placement " + placementID));
			return;
		}
		Answer (() => {
			onAdStartedEvent?.Invoke (placementID);
			onAdFinishedEvent?.Invoke (placementID, new AdFinishedEventArgs { IsCompletedView = true });
			adPlayableEvent?.Invoke (placementID, false);
		});
	}

	private static void Answer (Action answer) {
		Engine.Resume (new Coroutine (OnNextStep (answer)));
	}

	private static IEnumerator OnNextStep (Action answer) {
		yield return null;
		answer ();
	}
}
