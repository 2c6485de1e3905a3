// Stand-in for the dreamlo web leaderboard's client and its service, kept in process: the scores
// live as long as the process, answers come a frame later as from the web, in lines "name|score".
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class dreamloLeaderBoard : MonoBehaviour
{
	public struct Score
	{
		public string playerName;
		public int score;
	}

	static Dictionary<string, int> board = new Dictionary<string, int>();

	public string highScores = string.Empty;

	public static dreamloLeaderBoard GetSceneDreamloLeaderboard()
	{
		return FindObjectOfType<dreamloLeaderBoard>();
	}

	/// <summary>
	/// Keeps each name's best score. Spaces travel as '+', as in a web address.
	/// </summary>
	public void AddScore(string playerName, int totalScore)
	{
		string key = playerName.Replace(" ", "+");
		int best;
		if (!board.TryGetValue(key, out best) || totalScore > best)
			board[key] = totalScore;
		Debug.Log("dreamlo: add " + key + " " + totalScore);
	}

	public void LoadTopScores()
	{
		List<KeyValuePair<string, int>> rows = new List<KeyValuePair<string, int>>(board);
		rows.Sort((a, b) => b.Value.CompareTo(a.Value));
		StartCoroutine(Receive(rows.GetRange(0, System.Math.Min(10, rows.Count))));
	}

	public void LoadSinglePlayer(string playerName)
	{
		List<KeyValuePair<string, int>> rows = new List<KeyValuePair<string, int>>();
		string key = playerName.Replace(" ", "+");
		if (board.ContainsKey(key))
			rows.Add(new KeyValuePair<string, int>(key, board[key]));
		StartCoroutine(Receive(rows));
	}

	IEnumerator Receive(List<KeyValuePair<string, int>> rows)
	{
		highScores = string.Empty;
		yield return null;
		foreach (KeyValuePair<string, int> row in rows)
			highScores += row.Key + "|" + row.Value + "\n";
	}

	public List<Score> ToListHighToLow()
	{
		List<Score> scores = new List<Score>();
		foreach (string line in highScores.Split(new[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries))
		{
			string[] parts = line.Split('|');
			scores.Add(new Score { playerName = parts[0], score = int.Parse(parts[1]) });
		}
		scores.Sort((a, b) => b.score.CompareTo(a.score));
		return scores;
	}
}
