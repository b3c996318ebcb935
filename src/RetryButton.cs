/*
 * Restarts the current race. Online and practice modes reload the scene for free. Season mode
 * costs one token and offers a purchase when the player has too few. A retry from the result
 * screen also steps the season track back and removes the player's points and time, while a
 * pause-menu retry (_pauseButton) keeps them.
 */
using UnityEngine;

public class RetryButton : MonoBehaviour {

	const int _tokenCost = 1;

	public GameObject _sprite, _price;
	public bool _pauseButton;

	/// <summary>
	/// Only season retries cost tokens, so the token sprite and price are removed in other modes.
	/// </summary>
	void Start() {
		if(RunTimeData.Instance.GameMod != RunTimeData.eGameMod.SEASON) {
			if (_sprite != null)
				Destroy(_sprite);
			if (_price != null)
				Destroy(_price);
		}
	}

	void OnClick () {
		if (SkierController.Instance != null)
			SkierController.Instance.Resume ();

		if (RunTimeData.Instance.GameMod == RunTimeData.eGameMod.PLAYONLINE || RunTimeData.Instance.GameMod == RunTimeData.eGameMod.PRACTICE) {
			Application.LoadLevel(Application.loadedLevel);
		} else {
			season ();
		}
	}

	void season() {
		if(RunTimeData.Instance.Token < _tokenCost) {
			// tokenBought reloads the scene after a successful purchase; a failed purchase leaves
			// the scene as it is.
			TelritiaTool.IAPManager.purchaseConsumableProduct(TelritiaTool.IAPManager.Tokens.t1, tokenBought);
		} else {
			RunTimeData.Instance.Token -= _tokenCost;
			
			if(!_pauseButton) {
				SeasonData.Instance.CurrentTrack -= 1;
				removeMeFromScores();
			}
			
			Application.LoadLevel(Application.loadedLevel);
		}
	}

	void tokenBought(bool success) {
		if(success) {
			removeMeFromScores();
			Application.LoadLevel(Application.loadedLevel);
		}
	}

	void removeMeFromScores() {
		//Get down my points
		ResultArray.incrementRanking (true);

		//Delete score
		foreach (System.Collections.Generic.KeyValuePair<int, float> kvp in RunTimeData.Instance.NextRaceTimes) {
			if (kvp.Key == 19) {
				// Breaks right after Remove, because changing the list invalidates the foreach
				// enumerator.
				RunTimeData.Instance.NextRaceTimes.Remove(kvp);
				break;
			}
		}
	}
}
