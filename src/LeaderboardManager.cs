using System.Collections.Generic;
using TMPro;
using UnityEngine;
using System.IO;

/// <summary>
/// Keeps a top-five leaderboard in a JSON file under the persistent data path; the list is sorted
/// descending and trimmed to five before every save.
/// </summary>
public class LeaderboardManager : MonoBehaviour
{
    public Leaderboard leaderboard;
    public string newName;
    public int newScore;
    public ScorePitUpdate score;

    [Header("Elements")]
    public TextMeshProUGUI fieldName;
    public GameObject panelImput;
    public GameObject panelLeaderboard;
    public GameObject panelMenu;

    public List<TextMeshProUGUI> Top5Names;
    public List<TextMeshProUGUI> Top5Scores;

    public void AddNewScore()
    {
        // Ajouter le nouveau score au leaderboard
        PlayerScore newPlayerScore = new PlayerScore
        {
            name = newName,
            score = newScore
        };

        // The new entry may fall below fifth place, in which case SaveToJson drops it again right
        // away.
        leaderboard.playersScores.Add(newPlayerScore);

        // Sauvegarder les scores dans un fichier JSON

        SaveToJson();
    }

    /// <summary>
    /// Order matters: AddNewScore sorts and trims first, so GetTop5Players then only fills the text
    /// rows.
    /// </summary>
    public void SumitButton()
    {
        newName = fieldName.text;
        // Reads the running total from ScorePitUpdate at submit time, so it must be called before
        // that score is reset.
        newScore = score.score;

        AddNewScore();
        GetTop5Players();
        OpenLeaderboard();
    }

    // Fonction pour ouvrir la lecture des scores
    public void OpenLeaderboard()
    {
        panelImput.SetActive(false);
        panelLeaderboard.SetActive(true);
        panelMenu.SetActive(false);
    }

    // Fonction pour sauvegarder les scores dans un fichier JSON
    public void SaveToJson()
    {
        // Trier les joueurs par score (du plus élevé au plus bas)
        leaderboard.playersScores.Sort((playerA, playerB) => playerB.score.CompareTo(playerA.score));

        // Limiter la taille du tableau à 5 joueurs
        if (leaderboard.playersScores.Count > 5)
        {
            // Entries with equal scores keep no defined order, because List.Sort is not stable.
            leaderboard.playersScores.RemoveRange(5, leaderboard.playersScores.Count - 5);
        }

        string json = JsonUtility.ToJson(leaderboard);
        // Load uses the same path, so a change to the file name must be made in both places.
        string filePath = Application.persistentDataPath + "/leaderboard_StreetDes.json";
        File.WriteAllText(filePath, json);
        Debug.Log("Scores saved to JSON file: " + filePath);
    }



    // Fonction pour charger les scores depuis un fichier JSON
    public void LoadFormJson()
    {
        string filePath = Application.persistentDataPath + "/leaderboard_StreetDes.json";
        if (File.Exists(filePath))
        {
            string json = File.ReadAllText(filePath);
            // JsonUtility.FromJson replaces the whole leaderboard object; a file without
            // playersScores leaves that list as the deserializer builds it.
            leaderboard = JsonUtility.FromJson<Leaderboard>(json);
            Debug.Log("Scores loaded from JSON file: " + filePath);

        }
        else
        {
            // On first run an empty board is written at once, so the file exists on the next load.
            leaderboard = new Leaderboard();
            leaderboard.playersScores = new List<PlayerScore>();
            SaveToJson();
        }
    }

    public void GetTop5Players()
    {
        // Trier les joueurs par score (du plus élevé au plus bas)
        leaderboard.playersScores.Sort((playerA, playerB) => playerB.score.CompareTo(playerA.score));

        // Limiter la taille du tableau à 5 joueurs
        if (leaderboard.playersScores.Count > 5)
        {
            leaderboard.playersScores.RemoveRange(5, leaderboard.playersScores.Count - 5);
        }

        // Récupérer les noms et les scores des 5 premiers joueurs

        for (int i = 0; i < leaderboard.playersScores.Count; i++)
        {
            // Needs at least as many text rows as entries, up to five; rows past the entry count
            // keep their old text.
            Top5Names[i].text = leaderboard.playersScores[i].name + " : ";
        }
        for (int i = 0; i < leaderboard.playersScores.Count; i++)
        {
            Top5Scores[i].text = leaderboard.playersScores[i].score.ToString();
        }


    }
}
