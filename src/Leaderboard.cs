/*
 * Serializable score list that LeaderboardManager converts to and from JSON with JsonUtility.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Leaderboard
 {
    public List<PlayerScore> playersScores;
}

[System.Serializable]
public class PlayerScore
{
    public string name;
    public int score;
}
