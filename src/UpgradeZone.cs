/*
 * Shows one skill row on the upgrade screen: a title, a value-over-cap label, and a bar whose
 * width grows with the stat. Awake hands the skill to the row's button, subscribes init to the
 * button's purchase event, and draws the row once, so the row redraws after every upgrade.
 * getSkillCap is static and is also read by the button: 15 by default, 30 for PRO and 50 for
 * CHAMPION.
 */
using UnityEngine;

public class UpgradeZone : MonoBehaviour {
    public enum eSkill
    {
        STARTSPEED = 0,
        BALANCE = 1,
        TECHNICAL = 2,
        POWER = 3,
        MAXSPEED = 4
    }

    public eSkill _skill;
    public UILabel _mainLabel;
    public UILabel _progressionLabel;
    public UISprite _frontBar;
    public UpgradeSkillButton _button;

	// Use this for initialization
	void Awake () {
        // Must be set before the button's Start and clicks read the skill.
        _button.Skill = _skill;
        // Done in Awake, which Unity runs before any Start, so the handler is attached before the
        // button can be clicked.
        _button.initUpgradeZone += init;
        init();
	}

    public void init()
    {
        // A skill value outside the five cases draws nothing.
        switch (_skill)
        {
            case eSkill.STARTSPEED:
                initStartSpeed();
                break;
            case eSkill.BALANCE:
                initBalance();
                break;
            case eSkill.TECHNICAL:
                initTechnical();
                break;
            case eSkill.POWER:
                initPower();
                break;
            case eSkill.MAXSPEED:
                initMaxSpeed();
                break;
        }
    }

    private void initStartSpeed()
    {
        _mainLabel.text = "START SPEED";
        _progressionLabel.text = RunTimeData.Instance.Profil.Stats.StartSpeed.ToString() + " / " + getSkillCap();
        // 600 / cap is integer division: a cap of 15 gives 40 per point, 30 gives 20 and 50 gives
        // 12, so a stat at its cap always gives a 600-wide bar.
        _frontBar.width = RunTimeData.Instance.Profil.Stats.StartSpeed * (600 / getSkillCap());
    }

    private void initBalance()
    {
        // The Balance stat is shown under the title AERODYNAMICS.
        _mainLabel.text = "AERODYNAMICS";
        _progressionLabel.text = RunTimeData.Instance.Profil.Stats.Balance.ToString() + " / " + getSkillCap();
        _frontBar.width = RunTimeData.Instance.Profil.Stats.Balance * (600 / getSkillCap());
    }

    private void initTechnical()
    {
        // The Technical stat is shown under the title STEERING.
        _mainLabel.text = "STEERING";
        _progressionLabel.text = RunTimeData.Instance.Profil.Stats.Technical.ToString() + " / " + getSkillCap();
        _frontBar.width = RunTimeData.Instance.Profil.Stats.Technical * (600 / getSkillCap());
    }

    private void initPower()
    {
        // The Power stat is shown under the title ACCELERATION.
        _mainLabel.text = "ACCELERATION";
        _progressionLabel.text = RunTimeData.Instance.Profil.Stats.Power.ToString() + " / " + getSkillCap();
        _frontBar.width =RunTimeData.Instance.Profil.Stats.Power * (600 / getSkillCap());
    }

    private void initMaxSpeed()
    {
        _mainLabel.text = "MAX SPEED";
        _progressionLabel.text = RunTimeData.Instance.Profil.Stats.MaxSpeed.ToString() + " / " + getSkillCap();
        _frontBar.width = RunTimeData.Instance.Profil.Stats.MaxSpeed * (600 / getSkillCap());
    }

    /// <summary>
    /// Cap depends only on the profile level: PRO gives 30, CHAMPION gives 50, and any other level
    /// gives 15.
    /// </summary>
    public static int getSkillCap()
    {
	   switch (RunTimeData.Instance.Profil.Level)
       {
           case PlayerProfil.eLevel.PRO:
               return 30;
           case PlayerProfil.eLevel.CHAMPION:
               return 50;
           default:
               return 15;
       }
    }
}
