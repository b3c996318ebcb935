/*
 * Dresses the skier mesh for the player's profile. It loads a material from Resources by nation,
 * then sets that material's _MaskTex to the outfit mask. refreshMaterial always ends by calling
 * refreshMask, because a fresh material would lack the mask. Both methods are protected so
 * SkierMaterialUpdate can call them again.
 */
using UnityEngine;

public class SkierMaterialInit : MonoBehaviour {

	void Start () {
		refreshMaterial();
	}
	
	protected void refreshMaterial() {
		// Each nation maps to a material under skier_mat. Any value without its own case falls
		// back to the usa material.
		switch (RunTimeData.Instance.Profil.Nation) {
		case PlayerProfil.eNation.AUSTRALIE:
			(transform.GetComponent<SkinnedMeshRenderer>()).material = (Material)Resources.Load("skier_mat/australia_mat");
			break;
		case PlayerProfil.eNation.ALLEMAGNE:
			(transform.GetComponent<SkinnedMeshRenderer>()).material = (Material)Resources.Load("skier_mat/germany_mat");
			break;
		case PlayerProfil.eNation.AUTRICHE:
			(transform.GetComponent<SkinnedMeshRenderer>()).material = (Material)Resources.Load("skier_mat/austria_mat");
			break;
		case PlayerProfil.eNation.CANADA:
			(transform.GetComponent<SkinnedMeshRenderer>()).material = (Material)Resources.Load("skier_mat/canada_mat");
			break;
		case PlayerProfil.eNation.CHINE:
			(transform.GetComponent<SkinnedMeshRenderer>()).material = (Material)Resources.Load("skier_mat/china_mat");
			break;
		case PlayerProfil.eNation.COREE:
			(transform.GetComponent<SkinnedMeshRenderer>()).material = (Material)Resources.Load("skier_mat/korea_mat");
			break;
		case PlayerProfil.eNation.CROATIE:
			(transform.GetComponent<SkinnedMeshRenderer>()).material = (Material)Resources.Load("skier_mat/croatia_mat");
			break;
		case PlayerProfil.eNation.ESPAGNE:
			(transform.GetComponent<SkinnedMeshRenderer>()).material = (Material)Resources.Load("skier_mat/spain_mat");
			break;
		case PlayerProfil.eNation.FINLANDE:
			(transform.GetComponent<SkinnedMeshRenderer>()).material = (Material)Resources.Load("skier_mat/finland_mat");
			break;
		case PlayerProfil.eNation.FRANCE:
			(transform.GetComponent<SkinnedMeshRenderer>()).material = (Material)Resources.Load("skier_mat/france_mat");
			break;
		case PlayerProfil.eNation.ITALIE:
			(transform.GetComponent<SkinnedMeshRenderer>()).material = (Material)Resources.Load("skier_mat/italy_mat");
			break;
		case PlayerProfil.eNation.NORVEGE:
			(transform.GetComponent<SkinnedMeshRenderer>()).material = (Material)Resources.Load("skier_mat/norway_mat");
			break;
		case PlayerProfil.eNation.PAYSBAS:
			(transform.GetComponent<SkinnedMeshRenderer>()).material = (Material)Resources.Load("skier_mat/netherlands_mat");
			break;
		case PlayerProfil.eNation.POLOGNE:
			(transform.GetComponent<SkinnedMeshRenderer>()).material = (Material)Resources.Load("skier_mat/poland_mat");
			break;
		case PlayerProfil.eNation.RUSSIE:
			(transform.GetComponent<SkinnedMeshRenderer>()).material = (Material)Resources.Load("skier_mat/russia_mat");
			break;
		case PlayerProfil.eNation.SLOVENIE:
			(transform.GetComponent<SkinnedMeshRenderer>()).material = (Material)Resources.Load("skier_mat/slovenia_mat");
			break;
		case PlayerProfil.eNation.SUEDE:
			(transform.GetComponent<SkinnedMeshRenderer>()).material = (Material)Resources.Load("skier_mat/sweden_mat");
			break;
		case PlayerProfil.eNation.SUISSE:
			(transform.GetComponent<SkinnedMeshRenderer>()).material = (Material)Resources.Load("skier_mat/swiss_mat");
			break;
		case PlayerProfil.eNation.UK:
			(transform.GetComponent<SkinnedMeshRenderer>()).material = (Material)Resources.Load("skier_mat/uk_mat");
			break;
		default:
			(transform.GetComponent<SkinnedMeshRenderer>()).material = (Material)Resources.Load("skier_mat/usa_mat");
			break;
		}

		// Must run after every material swap, because the mask belongs to the material that was
		// just replaced.
		refreshMask();
	}

	/// <summary>
	/// Reading .material gives this renderer its own copy, so the mask changes only this skier and
	/// not the loaded asset. Outfit is zero-based while mask names start at 1, so Outfit 0 loads
	/// cm01 and Outfit 9 loads cm010.
	/// </summary>
	protected void refreshMask() {
		(transform.GetComponent<SkinnedMeshRenderer>()).material.SetTexture("_MaskTex", (Texture)Resources.Load("masks/skieur_male_cm0" + (RunTimeData.Instance.Profil.Outfit+1).ToString()));
	}
}
