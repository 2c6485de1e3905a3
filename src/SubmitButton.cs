/*
 * Submits the last run's floored score to the leaderboard under the player's name, then hides
 * itself. Start fills the label from PlayerPrefs when it still shows the placeholder NAME. A touch
 * does nothing while the label reads NAME.
 */
using UnityEngine;

public class SubmitButton : MonoBehaviour
{
    public TextMesh playerName;
    bool Leaderboards;

    dreamloLeaderBoard dl = null;

    void Start()
    {
        dl = dreamloLeaderBoard.GetSceneDreamloLeaderboard();

        Leaderboards = PlayerPrefs.GetInt("Leaderboards") >= 1;

        if (playerName.text == "NAME")
        {
            playerName.text = PlayerPrefs.GetString("playerName");

            if (playerName.text == string.Empty)
            {
                playerName.text = "NAME";
            }
        }
    }

    void OnTouchUp()
    {
        if (playerName.text != "NAME")
        {
            // On the first submission ever, Leaderboards is stored as 2 and the achievements are
            // shown.
            if (!Leaderboards)
            {
                PlayerPrefs.SetInt("Leaderboards", 2);
                AchievementChecker.instance.Show();
            }

            PlayerPrefs.SetString("playerName", playerName.text);
            // The name is saved as typed but submitted in upper case.
            dl.AddScore(playerName.text.ToUpper(), Mathf.FloorToInt(GameManager.instance.currentScore));
            gameObject.SetActive(false);
        }
    }
}
