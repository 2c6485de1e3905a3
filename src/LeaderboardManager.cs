using UnityEngine;

/// <summary>
/// Shows the dreamlo top scores, then the saved player's own entry. once counts the steps: 0 is top
/// list, 1 is own entry, 2 is done.
/// </summary>
public class LeaderboardManager : MonoBehaviour
{
	public TextMesh header;
	public TextMesh you;
    public TextMesh[] playerNames = new TextMesh[10];
    public TextMesh[] playerScores = new TextMesh[10];

    public TextMesh playerName;
    public TextMesh playerScore;

    dreamloLeaderBoard dl;
	System.Collections.Generic.List<dreamloLeaderBoard.Score> scoreList;

    private int once = 0;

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

    string Clean(string s)
    {
        // The plus signs that stand for spaces in names are turned back into spaces.
        s = s.Replace("+", " ");
        return s;
    }
	
    void Update()
    {
        if(once == 1)
        {
            if (dl.highScores != string.Empty)
            {
                scoreList = dl.ToListHighToLow();

                // Shows the last entry in the list. A single-player query is expected to return
                // one.
                foreach (dreamloLeaderBoard.Score scoreString in scoreList)
                {
                    playerName.text = Clean(scoreString.playerName.ToUpper());
                    playerName.GetComponent<Renderer>().enabled = true;
                    playerScore.text = scoreString.score.ToString().ToUpper();
                    playerScore.GetComponent<Renderer>().enabled = true;
                }
                once++;
            }
        }
        else if(once == 0)
        {
            if (dl.highScores != string.Empty)
            {
                header.text = "LEADERBOARD";
                scoreList = dl.ToListHighToLow();
                int i = 0;
                // Fills at most 10 rows. A longer list runs past the arrays.
                foreach (dreamloLeaderBoard.Score scoreString in scoreList)
                {
                    playerNames[i].text = Clean(scoreString.playerName.ToUpper());
                    playerNames[i].GetComponent<Renderer>().enabled = true;
                    playerScores[i].text = scoreString.score.ToString().ToUpper();
                    playerScores[i].GetComponent<Renderer>().enabled = true;
                    i++;
                }
                once++;

                string name = PlayerPrefs.GetString("playerName");
                if (name != string.Empty && name != "NAME")
                {
                    dl.LoadSinglePlayer(name);
                }
                else
                {
                    // With no saved name, clearing highScores keeps step 1 waiting, so the
                    // own-score row stays hidden.
                    dl.highScores = string.Empty;
                }
            }
            else
            {
                header.text = "LOADING";
                you.GetComponent<Renderer>().enabled = false;
                playerName.GetComponent<Renderer>().enabled = false;
                playerScore.GetComponent<Renderer>().enabled = false;
            }
        }
    }
}
