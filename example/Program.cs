// The start: does the host's part of one round. It builds in code the objects and inspector
// fields that the scene would hold, stands in for the pose detector with the command line (one
// letter a pose: h hit, m miss) and for the player's clicks, and runs the stand-in frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using MoreMountains.Feedbacks;
using TMPro;
using UnityEngine;

// Needs a player name and a pose string made only of h and m; an empty pose string passes and
// plays no pose. Anything else exits with 1.
if (args.Length < 2 || args[1].Any(c => c != 'h' && c != 'm'))
{
    Console.Error.WriteLine("usage: dotnet run --project example -- <nom> <poses: h (réussie) ou m (ratée), ex. hhmh>");
    return 1;
}

// Each GameObject built here joins FrameLoop.scene, so every script made this way gets Start and
// Update from the frame loop.
T Objet<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();
// Five text lines, name1 to name5, one per leaderboard rank.
List<TextMeshProUGUI> Lignes(string name) => Enumerable.Range(1, 5).Select(i => Objet<TextMeshProUGUI>(name + i)).ToList();

var data = ScriptableObject.CreateInstance<CustomData>();
data.speeds = new[] { 1f, 0.2f, 1f, 2f };
data.audioClips = new[] { new AudioClip { name = "musique1" }, new AudioClip { name = "musique2" } };

var sons = Objet<SoundManager>("SoundManager");
sons.soundEffects = Enumerable.Range(1, 5).Select(i => Objet<AudioSource>("effet" + i)).ToArray();
sons.backgroundMusic = Objet<AudioSource>("musique");
sons.backgroundMusic.clip = data.audioClips[0];

var board = Objet<LeaderboardManager>("Leaderboard");
board.fieldName = Objet<TextMeshProUGUI>("champNom");
board.panelImput = new GameObject("panelImput");
board.panelLeaderboard = new GameObject("panelLeaderboard");
board.panelMenu = new GameObject("panelMenu");
board.panelImput.SetActive(false);
board.panelLeaderboard.SetActive(false);
board.Top5Names = Lignes("nom");
board.Top5Scores = Lignes("score");

var pose = Objet<Pose>("Pose");
// One ScorePitUpdate is shared by the leaderboard and the pose, so the score the poses raise is
// the one submitted.
var score = board.score = pose.score = Objet<ScorePitUpdate>("Score");
pose.data = data;
pose.soundManager = sons;
pose.leaderboard = board.panelImput;
pose.scpreText = Objet<TextMeshProUGUI>("texteScore");
score.pose = pose;
score.x2 = new GameObject("x2");
score.x4 = new GameObject("x4");
score.x8 = new GameObject("x8");
score.animator = new[] { Objet<Animator>("joueur") };

var spawner = Objet<ShapeSpawner>("ShapeSpawner");
spawner.shapeInGame = new List<GameObject>();
spawner.startPos = new GameObject("startPos").transform;
spawner.startPos.position = new Vector3(20f, 0f, 0f);
spawner.shapesTrans = new[] { new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 2f), new Vector3(0f, 0f, -2f) };
// Shapes get ids 1 to 3 and the gate needs 2, so a hit can use shape 2 and a miss any other shape.
spawner.shapes = new[] { 1, 2, 3 }.Select(id =>
{
    var shape = Objet<ShapeSpeed>("forme" + id);
    shape.id = id;
    shape.spawner = spawner;
    shape.data = data;
    var kinematik = shape.gameObject.AddComponent<Kinematik>();
    kinematik.parts = new[] { new GameObject("partie" + id) };
    kinematik.soundManager = sons;
    shape.gameObject.AddComponent<Collider>();
    return shape.gameObject;
}).ToArray();

var gate = Objet<CheckIDPose>("porte");
gate.iDNeeded = 2;
gate.shack = Objet<Shack>("camera");
gate.testFx = Objet<TestFX>("fx");
gate.testFx.smallfx = Objet<MMFeedbacks>("petitFx");
gate.testFx.bigFx = Objet<MMFeedbacks>("grandFx");

void Tableau()
{
    // Stops at the first empty name line; names already end in " : ", so a line prints as "1. D :
    // 70".
    for (int i = 0; i < 5 && board.Top5Names[i].text != ""; i++)
        Console.WriteLine($"  {i + 1}. {board.Top5Names[i].text}{board.Top5Scores[i].text}");
}

// Title menu: the leaderboard button.
board.LoadFormJson();
board.GetTop5Players();
Console.WriteLine("Classement :");
Tableau();

sons.PlayBackgroundMusic();
// Six seconds of 1/16 s frames let the spawner fill shapeInGame before the poses start.
spawner.GoEnum();
FrameLoop.Run(6f);

foreach (var lettre in args[1])
{
    var hit = lettre == 'h';
    // First throws if no shape of the wanted kind has spawned yet.
    var forme = spawner.shapeInGame.First(s => (s.GetComponent<ShapeSpeed>().id == gate.iDNeeded) == hit);
    // With the needed id the gate moves the camera and plays the small effect.
    gate.gameObject.SendMessage("OnTriggerEnter", forme.GetComponent<Collider>());
    if (hit)
        pose.PoseReussi();
    else
        pose.PoseRate();
    FrameLoop.Frame(0.0625f);
    // One frame after the pose, First takes the active stage badge and throws if none is active.
    var badge = new[] { score.x2, score.x4, score.x8 }.First(b => b.activeSelf).name;
    Console.WriteLine($"Pose {lettre} : score {pose.scpreText.text}, {badge}, caméra x = {gate.shack.transform.position.x}");
}

// Ends the round: shows the name panel, stops the score and sets timeScale to 0; submitting the
// name then keeps the five best and shows the leaderboard.
pose.GameReussite();
board.fieldName.text = args[0];
board.SumitButton();
Console.WriteLine("Classement :");
Tableau();
return 0;
