/*
 * Opens the achievements overlay when the button is clicked.
 */
using UnityEngine;
using static TelritiaTool;

public class MainMenuAchievements : MonoBehaviour
{

    void OnClick()
    {
        AchievementsManager.ShowOverlay();
    }
}
