/*
 * Drives the leaderboard display from Update. Start requests the top scores and hides every label,
 * then each frame checks whether highScores has been filled. step advances only once data is
 * present, so each stage waits for its request. After the top list is written, step 0 either
 * requests the player's entry or empties highScores. Step 1 then reuses highScores for that entry.
 */
using UnityEngine;

/// <summary>
/// Shows the dreamlo top scores, then the saved player's own entry. step is the stage reached: 0 is
/// top list, 1 is own entry, 2 is done.
/// </summary>
public class LeaderboardManager : MonoBehaviour
{
	public TextMesh header;
	public TextMesh you;
    /// <summary>
    /// Ten rows; step 0 writes one row per returned entry, so the top list is expected to hold at
    /// most ten.
    /// </summary>
    public TextMesh[] playerNames = new TextMesh[10];
    public TextMesh[] playerScores = new TextMesh[10];

    public TextMesh playerName;
    public TextMesh playerScore;

    dreamloLeaderBoard dl;
	System.Collections.Generic.List<dreamloLeaderBoard.Score> scoreList;

    private int step = 0;

    void Start()
    {
        dl = dreamloLeaderBoard.GetSceneDreamloLeaderboard();
        dl.LoadTopScores();

        you.GetComponent<Renderer>().enabled = false;
        playerName.GetComponent<Renderer>().enabled = false;
        playerScore.GetComponent<Renderer>().enabled = false;

        for (int i = 0; i < playerNames.Length; i++)
        {
            playerNames[i].GetComponent<Renderer>().enabled = false;
            playerScores[i].GetComponent<Renderer>().enabled = false;
        }

    }

    /// <summary>
    /// Turns each '+' into a space, so "BIG+BOAT" becomes "BIG BOAT".
    /// </summary>
    string Clean(string s)
    {
        s = s.Replace("+", " ");
        return s;
    }
	
    void Update()
    {
        // Every returned entry is written into the same row, so the last one listed is what stays
        // shown.
        if(step == 1)
        {
            if (dl.highScores != string.Empty)
            {
                scoreList = dl.ToListHighToLow();

                foreach (dreamloLeaderBoard.Score entry in scoreList)
                {
                    playerName.text = Clean(entry.playerName.ToUpper());
                    playerName.GetComponent<Renderer>().enabled = true;
                    playerScore.text = entry.score.ToString().ToUpper();
                    playerScore.GetComponent<Renderer>().enabled = true;
                }
                // At step 2 neither branch matches, so Update does nothing more.
                step++;
            }
        }
        else if(step == 0)
        {
            if (dl.highScores != string.Empty)
            {
                header.text = "LEADERBOARD";
                scoreList = dl.ToListHighToLow();
                int i = 0;
                foreach (dreamloLeaderBoard.Score entry in scoreList)
                {
                    playerNames[i].text = Clean(entry.playerName.ToUpper());
                    playerNames[i].GetComponent<Renderer>().enabled = true;
                    playerScores[i].text = entry.score.ToString().ToUpper();
                    playerScores[i].GetComponent<Renderer>().enabled = true;
                    i++;
                }
                // Advanced before the request below, so later frames wait on the player's own
                // entry.
                step++;

                string name = PlayerPrefs.GetString("playerName");
                // "NAME" is the placeholder SubmitButton shows when no name is saved, so it counts
                // as having no name.
                if (name != string.Empty && name != "NAME")
                {
                    dl.LoadSinglePlayer(name);
                }
                else
                {
                    // With no name, highScores stays empty and step 1 never runs its body.
                    dl.highScores = string.Empty;
                }
            }
            else
            {
                // The top list has not arrived yet, so the header reads LOADING and the personal
                // row stays hidden.
                header.text = "LOADING";
                you.GetComponent<Renderer>().enabled = false;
                playerName.GetComponent<Renderer>().enabled = false;
                playerScore.GetComponent<Renderer>().enabled = false;
            }
        }
    }
}
