/*
 * Reapplies the nation material or the outfit mask every frame the profile differs from the values
 * last applied.
 */
using UnityEngine;

public class SkierMaterialUpdate : SkierMaterialInit {

	PlayerProfil.eNation _lastNation;
	int _lastOutfit;

	void Update () {
		if (RunTimeData.Instance.Profil.Nation != _lastNation) {
			refreshMaterial();

			_lastNation = RunTimeData.Instance.Profil.Nation;
		}

		if (_lastOutfit != RunTimeData.Instance.Profil.Outfit) {
			refreshMask ();

			_lastOutfit = RunTimeData.Instance.Profil.Outfit;
		}
	}
}
