using UnityEngine;
using TelritiaTool;

public class MainMenuAchievements : MonoBehaviour
{

    void OnClick()
    {
        AchievementsManager.ShowOverlay();
    }
}
