/*
 * Buy button for one skill. The current value comes from the profile stats, an upgrade costs that
 * value divided by five in tokens, and purchases stop at the level-dependent cap. The owning
 * UpgradeZone assigns the skill and subscribes to initUpgradeZone in its Awake. A click that
 * passes both checks spends the tokens, raises the stat, fires the event so the zone redraws, and
 * refreshes the price and disabled state.
 */
using UnityEngine;
using System;

public class UpgradeSkillButton : MonoBehaviour {
    /// <summary>
    /// Fired after each purchase. It is invoked without a null check, so a subscriber must be
    /// attached before the first successful click.
    /// </summary>
    public event Action initUpgradeZone;

    public UILabel _price;
    public UILabel _progress;

    private UpgradeZone.eSkill _skill;
    /// <summary>
    /// Level-dependent maximum, read once in Start.
    /// </summary>
    private int _cap;
    public UpgradeZone.eSkill Skill { set { _skill = value; } }

	// Use this for initialization
	void Start () {
		_cap   = UpgradeZone.getSkillCap();
        _price.text = getUpgradeCost().ToString();
	}

    void OnClick()
    {
        // Both the cap check and the token check use the value and cost from before the raise.
        if (getCurrentValue() < _cap && RunTimeData.Instance.Token >= getUpgradeCost())
        {
            RunTimeData.Instance.Token -= getUpgradeCost();
            incrementCurrentValue();
            // Lets the owning zone redraw its label and bar with the new stat.
            initUpgradeZone();
            refreshButtonState();
            SkiAchOverload.statIncremented();
        }
    }

    /// <summary>
    /// Runs every frame so the price and the disabled state follow any stat change.
    /// </summary>
    void Update() {
        refreshButtonState();
    }

    private int getCurrentValue()
    {
        switch (_skill)
        {
		case UpgradeZone.eSkill.STARTSPEED :
			return RunTimeData.Instance.Profil.Stats.StartSpeed;
			
		case UpgradeZone.eSkill.BALANCE :
			return RunTimeData.Instance.Profil.Stats.Balance;

		case UpgradeZone.eSkill.TECHNICAL :
			return RunTimeData.Instance.Profil.Stats.Technical;

		case UpgradeZone.eSkill.POWER :
			return RunTimeData.Instance.Profil.Stats.Power;

		// Any skill without its own case, MAXSPEED included, reads MaxSpeed.
		default:
			return RunTimeData.Instance.Profil.Stats.MaxSpeed;

        }
    }

    /// <summary>
    /// Has no default case, so a skill value outside the five cases changes nothing.
    /// </summary>
    private void incrementCurrentValue()
    {
        switch (_skill)
        {
            case UpgradeZone.eSkill.STARTSPEED:
                RunTimeData.Instance.Profil.Stats.StartSpeed++;
                break;
            case UpgradeZone.eSkill.BALANCE:
                RunTimeData.Instance.Profil.Stats.Balance++;
                break;
            case UpgradeZone.eSkill.TECHNICAL:
                RunTimeData.Instance.Profil.Stats.Technical++;
                break;
            case UpgradeZone.eSkill.POWER:
                RunTimeData.Instance.Profil.Stats.Power++;
                break;
            case UpgradeZone.eSkill.MAXSPEED:
                RunTimeData.Instance.Profil.Stats.MaxSpeed++;
                break;
        }        
    }

    /// <summary>
    /// Uses integer division: a value of 12 costs 2 tokens, and values 0 to 4 cost nothing.
    /// </summary>
    private int getUpgradeCost()
    {
        return getCurrentValue() / 5;
    }

    /// <summary>
    /// Only disables the button at the cap and turns the progress label red; nothing here
    /// re-enables it.
    /// </summary>
    private void refreshButtonState()
    {
        if (getCurrentValue() >= _cap)
        {
            transform.GetComponent<UIButton>().isEnabled = false;
            _progress.color = Color.red;
        }
        _price.text = getUpgradeCost().ToString();
    }
}
