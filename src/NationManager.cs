/*
 * Drives a nation and outfit picker made of a flag sprite and an outfit number label, and writes
 * both choices back into the shared player profile. The nation setter and Start both go through
 * setDataForNation, which turns the nation into a sprite name and stores the nation in the
 * profile. The outfit setter wraps its value into the range 0 to 5 before showing and storing it.
 * getSpriteNameForNation is static and is also used by the season track flag display.
 */
using UnityEngine;

public class NationManager : MonoBehaviour {
	public UISprite _flag;
	public UILabel _outfitNumber;

	/// <summary>
	/// Current nation; assign through Nation so the flag and profile stay in step.
	/// </summary>
	private PlayerProfil.eNation _nation;
	private int _outfit;

    /// <summary>
    /// Maps each nation to its flag sprite name; any value without its own case falls through to
    /// flag_usa.
    /// </summary>
    public static string getSpriteNameForNation(PlayerProfil.eNation nation) 
    {
        switch (nation)
        {
            case PlayerProfil.eNation.AUSTRALIE:
                return "flag_australia";
            case PlayerProfil.eNation.ALLEMAGNE:
                return "flag_germany";
            case PlayerProfil.eNation.AUTRICHE:
                return "flag_austria";
            case PlayerProfil.eNation.CANADA:
                return "flag_canada";
            case PlayerProfil.eNation.CHINE:
                return "flag_china";
            case PlayerProfil.eNation.COREE:
                return "flag_korea";
            case PlayerProfil.eNation.CROATIE:
                return "flag_croatia";
            case PlayerProfil.eNation.ESPAGNE:
                return "flag_spain";
            case PlayerProfil.eNation.FINLANDE:
                return "flag_finland";
            case PlayerProfil.eNation.FRANCE:
                return "flag_france";
            case PlayerProfil.eNation.ITALIE:
                return "flag_italia";
            case PlayerProfil.eNation.NORVEGE:
                return "flag_norway";
            case PlayerProfil.eNation.PAYSBAS:
                return "flag_netherlands";
            case PlayerProfil.eNation.POLOGNE:
                return "flag_polska";
            case PlayerProfil.eNation.RUSSIE:
                return "flag_russia";
            case PlayerProfil.eNation.SLOVENIE:
                return "flag_slovenia";
            case PlayerProfil.eNation.SUEDE:
                return "flag_suede";
            case PlayerProfil.eNation.SUISSE:
                return "flag_switzerland";
            case PlayerProfil.eNation.UK:
                return "flag_uk";
            default:
                return "flag_usa";
        }
    }

	public PlayerProfil.eNation Nation {
		get { return _nation; }
		// Assigning a nation at once refreshes the flag and writes the nation to the profile.
		set { _nation = value; setDataForNation(); }
	}

	public int Outfit {
		get { return _outfit; }
		set 
        { 
            _outfit = value;
            // Wraps rather than clamps, so stepping past either end cycles: -1 becomes 5 and 6
            // becomes 0. Values further out follow the same branches, so 9 also becomes 0 and -3
            // becomes 5.
            if (_outfit < 0)
            {
                _outfit = 5;
            }
            else if (_outfit > 5)
            {
                _outfit = 0;
            }
            // The label is one-based: outfit 0 shows as 1 and outfit 5 as 6.
            _outfitNumber.text = (_outfit + 1).ToString();
            // Each change is written straight into the profile, with no separate confirm step.
            RunTimeData.Instance.Profil.Outfit = _outfit;
        }
	}

	// Use this for initialization
	void Start () {
		// Starts from the profile's nation and syncs the flag with it even if the setter is never used.
		_nation = RunTimeData.Instance.Profil.Nation;
		setDataForNation ();
        // Saves true under the key First on every Start.
        ES2.Save(true, "First");
	}
	
	/// <summary>
	/// Shared by the Nation setter and Start, so both paths update the sprite and the profile the
	/// same way.
	/// </summary>
	private void setDataForNation()
	{
		_flag.spriteName = getSpriteNameForNation (_nation);
        RunTimeData.Instance.Profil.Nation = _nation;
	}
}
