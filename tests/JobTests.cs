/*
 * Tests that run the game's scripts against the stubs and check the state those scripts leave
 * behind: active flags, text, positions, sounds, Time.timeScale and the saved file. Each test
 * builds its objects through the SceneTest helpers, wires the script's public fields by hand, then
 * calls the script's public methods or advances FrameLoop so that Start, Update and coroutines
 * run. Frames are 1/16 s long, so Run(1f) is 16 frames. Static state that FrameLoop.Reset does not
 * clear, such as the SceneManager and Application events, is unsubscribed within the test that
 * used it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MoreMountains.Feedbacks;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class JobTests : SceneTest
{
    /// <summary>
    /// Instantiate in the stub names each copy after its original plus "(Clone)", so this lists the
    /// spawned copies still in the scene.
    /// </summary>
    static string[] Clones() => FrameLoop.scene.Where(o => o.name.EndsWith("(Clone)")).Select(o => o.name).ToArray();

    [Fact]
    public void Leaderboard_GardeLesCinqMeilleursDansLeFichier()
    {
        var board = Add<LeaderboardManager>();
        board.fieldName = Add<TextMeshProUGUI>();
        board.score = Add<ScorePitUpdate>();
        board.panelImput = new GameObject();
        board.panelLeaderboard = new GameObject();
        board.panelMenu = new GameObject();
        board.panelLeaderboard.SetActive(false);
        board.Top5Names = Enumerable.Range(0, 5).Select(_ => Add<TextMeshProUGUI>()).ToList();
        board.Top5Scores = Enumerable.Range(0, 5).Select(_ => Add<TextMeshProUGUI>()).ToList();

        board.LoadFormJson();
        // The constructor points persistent data at a fresh empty folder, so LoadFormJson must
        // have written exactly one file there, holding an empty list because there was nothing to
        // read.
        var file = Directory.GetFiles(Application.persistentDataPath).Single();
        Assert.Equal("{\"playersScores\":[]}", File.ReadAllText(file));

        // Six entries go in and only five ranks exist: sorted by score they give D 70, B 50, F 40,
        // C 30, E 20, so A with 10 is dropped.
        foreach (var (name, score) in new[] { ("A", 10), ("B", 50), ("C", 30), ("D", 70), ("E", 20), ("F", 40) })
        {
            board.fieldName.text = name;
            board.score.score = score;
            board.SumitButton();
        }

        // Each name line carries a " : " suffix and its score sits in a separate line, which is
        // why Program prints the two joined.
        Assert.Equal(new[] { "D : ", "B : ", "F : ", "C : ", "E : " }, board.Top5Names.Select(t => t.text));
        Assert.Equal(new[] { "70", "50", "40", "30", "20" }, board.Top5Scores.Select(t => t.text));
        // After a submit the name panel and the menu are hidden and only the leaderboard panel is
        // shown.
        Assert.Equal(new[] { false, true, false }, new[] { board.panelImput, board.panelLeaderboard, board.panelMenu }.Select(p => p.activeSelf));
        // A second manager reads the same file, which shows the five kept entries were saved in
        // rank order.
        var other = Add<LeaderboardManager>();
        other.LoadFormJson();
        Assert.Equal("DBFCE", string.Concat(other.leaderboard.playersScores.Select(p => p.name)));
    }

    [Fact]
    public void UIController_MenusScenesQuitterEtGameOver()
    {
        var ui = Add<UIController>();
        ui.menuPause = new GameObject();
        ui.menuOptions = new GameObject();
        ui.menuGameOver = new GameObject();
        ui.menuGameOver.SetActive(false);
        ui.Pause();
        Assert.True(ui.menuPause.activeSelf);
        ui.Return();
        // Options opened outside the pause menu leave the pause menu hidden.
        ui.OpenOptions();
        Assert.True(ui.menuOptions.activeSelf && !ui.menuPause.activeSelf);
        ui.CloseOptions();
        Assert.False(ui.menuOptions.activeSelf);
        ui.Pause();
        // Opened from the pause menu, the options stay on top of it, and Return after CloseOptions
        // hides both.
        ui.OpenOptions();
        Assert.True(ui.menuOptions.activeSelf && ui.menuPause.activeSelf);
        ui.CloseOptions();
        ui.Return();
        Assert.False(ui.menuOptions.activeSelf || ui.menuPause.activeSelf);

        var loaded = new List<Scene>();
        // With this list "Jeu" resolves to build index 1; Restart reloads the active scene, which
        // is then Jeu, so both loads report index 1.
        SceneManager.scenesInBuild = new List<string> { "Menu", "Jeu" };
        SceneManager.sceneLoaded += loaded.Add;
        ui.LoadScene("Jeu");
        // Restart must put timeScale back to 1, since a paused game is frozen at 0.
        Time.timeScale = 0f;
        ui.Restart();
        // sceneLoaded is static and FrameLoop.Reset does not clear it, so the handler is removed
        // before the test moves on.
        SceneManager.sceneLoaded -= loaded.Add;
        Assert.Equal(new[] { 1, 1 }, loaded.Select(s => s.buildIndex));
        Assert.Equal(1f, Time.timeScale);

        var quit = false;
        Application.quitting += () => quit = true;
        ui.QuitApp();
        Assert.True(quit);

        // With timeScale at 0, Time.time stands still, so the game-over wait cannot be counted in
        // scaled time: the menu is still hidden at 2.5 s and shown by 3 s.
        Time.timeScale = 0f;
        ui.StartCoroutine(ui.OpenGameOver());
        FrameLoop.Run(2.5f);
        Assert.False(ui.menuGameOver.activeSelf);
        FrameLoop.Run(0.5f);
        Assert.True(ui.menuGameOver.activeSelf);
        Time.timeScale = 1f;
        // Once time runs again the game-over coroutine sets timeScale to 0 within the next two
        // seconds.
        FrameLoop.Run(2f);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void SoundManager_EffetsEtMusiqueDeFond()
    {
        // These effect sources have no clip; after the two calls only the second source is left
        // playing.
        var sons = Sons(2);
        sons.PlaySoundEffect(1);
        sons.PlaySoundEffect(2);
        // backgroundMusic is not set yet, so these four calls must get through with no music
        // source.
        sons.PlayBackgroundMusic();
        sons.PauseBackgroundMusic();
        sons.ResumeBackgroundMusic();
        sons.StopBackgroundMusic();
        Assert.Equal(new[] { false, true }, sons.soundEffects.Select(s => s.isPlaying));

        var musique = sons.backgroundMusic = Add<AudioSource>();
        sons.PlayBackgroundMusic();
        Assert.True(musique.isPlaying);
        sons.PauseBackgroundMusic();
        Assert.False(musique.isPlaying);
        sons.ResumeBackgroundMusic();
        Assert.True(musique.isPlaying);
        sons.StopBackgroundMusic();
        Assert.False(musique.isPlaying);
    }

    [Fact]
    public void Pose_CompteLesPosesEtFinitLaPartie()
    {
        var pose = ScenePose();
        // One frame runs Pose.Start, which leaves exactly one of the five effect sources playing.
        FrameLoop.Frame(0.0625f);
        Assert.Single(pose.soundManager.soundEffects, s => s.isPlaying);

        // One hit and one miss count two poses and one success.
        pose.PoseReussi();
        pose.PoseRate();
        Assert.Equal((2, 1, 35), (pose.poses, pose.poseReussites, pose.score.scoreToAdd));

        // Ending the game shows the leaderboard input, disables the score script and freezes time.
        pose.GameReussite();
        Assert.True(pose.leaderboard.activeSelf);
        Assert.False(pose.score.enabled);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void ScorePitUpdate_VerifScoreChoisitLePalier()
    {
        var score = ScenePose().score;
        // This is the CustomData's own array, so what VerifScore writes into it shows here.
        var speeds = score.pose.data.speeds;
        // Stages traced: 10 gives x2, 40 and 50 give x4 with speeds[3] at 4, 60 gives x8 with
        // speeds[3] at 8.
        score.score = 10;
        score.VerifScore();
        Assert.Equal("x2", Badge(score));
        score.score = 40;
        score.VerifScore();
        Assert.Equal(("x4", 4f), (Badge(score), speeds[3]));
        score.score = 50;
        score.VerifScore();
        Assert.Equal("x4", Badge(score));
        score.score = 60;
        score.VerifScore();
        Assert.Equal(("x8", 8f), (Badge(score), speeds[3]));
        Assert.All(score.animator, a => Assert.True(a.GetBool("SpeedUp")));
        // Next game, same asset: the speed goes back down with the x2 stage.
        score.score = 0;
        score.VerifScore();
        Assert.Equal(("x2", 2f), (Badge(score), speeds[3]));
    }

    [Fact]
    public void ObjectSpawn_UnObjetToutesLesHuitSecondes()
    {
        // Builds a spawner with three prefabs named after the stages and its spawn point at x = 3.
        ObjectSpawn Spawner(float duration)
        {
            var spawn = Add<ObjectSpawn>();
            spawn.objectPrefab = new GameObject("x2");
            spawn.objectPrefab2 = new GameObject("x4");
            spawn.objectPrefab3 = new GameObject("x8");
            spawn.spawnPoint1 = new GameObject("point").transform;
            spawn.spawnPoint1.position = new Vector3(3f, 0f, 0f);
            spawn.duration = duration;
            spawn.scorePit = Add<ScorePitUpdate>();
            // The score script is disabled so its Update does not run; the test sets
            // marcheNegative by hand.
            spawn.scorePit.enabled = false;
            return spawn;
        }
        var courte = Spawner(5f);
        var longue = Spawner(100f);
        // The frame loop only runs scripts on active objects, so the long spawner does not start
        // until it is switched on.
        longue.gameObject.SetActive(false);
        // On its first frame the short spawner makes one x2 copy at the spawn point, x = 3.
        FrameLoop.Frame(0.0625f);
        Assert.Equal(new[] { "x2(Clone)" }, Clones());
        Assert.Equal(3f, FrameLoop.scene.Last().transform.position.x);
        // After its 5 s duration the short spawner stops and its copy is destroyed, so none is
        // left.
        FrameLoop.Run(16f);
        Assert.Empty(Clones());

        longue.gameObject.SetActive(true);
        // With x4 and x8 set and marcheNegative at 6, the next spawn is the x4 object and
        // marcheNegative goes back to 0; the spawn after that is x2 again, each replacing the
        // last.
        longue.x4 = longue.x8 = true;
        FrameLoop.Frame(0.0625f);
        longue.scorePit.marcheNegative = 6;
        FrameLoop.Run(8f);
        Assert.Equal(new[] { "x4(Clone)" }, Clones());
        Assert.Equal(0, longue.scorePit.marcheNegative);
        FrameLoop.Run(8f);
        Assert.Equal(new[] { "x2(Clone)" }, Clones());
        // After StopSpawn no new copy comes and the last one is removed.
        longue.StopSpawn();
        FrameLoop.Run(16f);
        Assert.Empty(Clones());
    }

    [Fact]
    public void Formes_ApparaissentAvancentSArretentEtMeurent()
    {
        var spawner = Add<ShapeSpawner>();
        spawner.shapeInGame = new List<GameObject>();
        spawner.startPos = new GameObject("start").transform;
        spawner.startPos.position = new Vector3(10f, 0f, 0f);
        spawner.shapesTrans = new[] { new Vector3(), new Vector3(0f, 1f, 0f) };
        var part = new GameObject("part");
        spawner.shapes = new[] { 1, 2 }.Select(id =>
        {
            var shape = Add<ShapeSpeed>("forme" + id);
            shape.id = id;
            shape.spawner = spawner;
            shape.data = Data();
            var kinematik = shape.gameObject.AddComponent<Kinematik>();
            kinematik.parts = new[] { part };
            kinematik.soundManager = Sons(3);
            return shape.gameObject;
        }).ToArray();

        spawner.GoEnum();
        // 2.75 s is 44 frames: the first shape has moved from x = 10 to 6.7, while the second
        // still sits at the start x with the y offset of shapesTrans[1].
        FrameLoop.Run(2.75f);
        var positions = spawner.shapeInGame.Select(s => s.transform.position).ToArray();
        Assert.Equal(6.7f, positions[0].x, 3);
        Assert.Equal((10f, 1f), (positions[1].x, positions[1].y));

        var forme = spawner.shapeInGame[0].GetComponent<ShapeSpeed>();
        // One call moves the shape 0.3125 along z from 0.
        forme.Deplacement(new Vector3(0f, 0f, 1f));
        Assert.Equal(0.3125f, forme.transform.position.z, 4);

        forme.canGo = true;
        var stop = Add<Collider>("stop");
        stop.gameObject.tag = "StopShape";
        // A collider tagged StopShape entering the shape stops it and, after a frame, hides its
        // Kinematik parts.
        forme.gameObject.SendMessage("OnTriggerEnter", stop);
        FrameLoop.Frame(0.0625f);
        Assert.False(forme.canGo || part.activeSelf);

        // Death takes the shape out of shapeInGame and, after a frame, out of the scene.
        forme.Death();
        FrameLoop.Frame(0.0625f);
        Assert.DoesNotContain(forme.gameObject, spawner.shapeInGame);
        Assert.DoesNotContain(forme.gameObject, FrameLoop.scene);
    }

    [Fact]
    public void CheckIDPose_SecoueLaCameraSurLaBonnePose()
    {
        var gate = Add<CheckIDPose>();
        gate.iDNeeded = 2;
        gate.shack = Add<Shack>("camera");
        gate.testFx = Add<TestFX>();
        var small = gate.testFx.smallfx = Add<MMFeedbacks>();
        Collider Forme(int id)
        {
            var forme = Add<ShapeSpeed>();
            forme.id = id;
            return forme.gameObject.AddComponent<Collider>();
        }

        // Shape 1 is not the id the gate needs: the camera stays at x = 0 and no effect plays.
        gate.gameObject.SendMessage("OnTriggerEnter", Forme(1));
        Assert.False(gate.shack.transform.position.x != 0f || small.isPlaying);
        // The needed id moves the camera to x = 2 and plays the small effect.
        gate.gameObject.SendMessage("OnTriggerEnter", Forme(2));
        Assert.True(gate.shack.transform.position.x == 2f && small.isPlaying);

        var check = Add<CheckPos>();
        // Any collider entering sets step01.
        check.gameObject.SendMessage("OnTriggerEnter", Add<Collider>());
        Assert.True(check.step01);
    }

    [Fact]
    public void Effets_ParticulesEtFeedbacks()
    {
        var fx = Add<FxGestion>();
        fx.ps = Add<ParticleSystem>();
        // PlayFx shows the particle system's object.
        fx.PlayFx();
        Assert.True(fx.ps.gameObject.activeSelf);

        var test = Add<TestFX>();
        test.smallfx = Add<MMFeedbacks>();
        test.bigFx = Add<MMFeedbacks>();
        test.playSmallFx();
        test.playBigFx();
        Assert.True(test.smallfx.isPlaying && test.bigFx.isPlaying);
    }

    [Fact]
    public void RefreshProcessing_FigeRechargeEtRepart()
    {
        var refresh = Add<RefreshProcessing>();
        refresh.delay = 1f;
        refresh.volume = Add<Behaviour>();
        refresh.volume.enabled = false;
        refresh.musique = Add<AudioSource>();
        refresh.data = Data();
        var derniere = new AudioClip();
        refresh.data.audioClips = new[] { new AudioClip(), derniere };
        var loaded = new List<Scene>();
        SceneManager.sceneLoaded += loaded.Add;

        // With delay 1 time freezes after one second; the volume stays off until about 10.5 s,
        // then one reload of the active scene happens, the music gets the last clip of audioClips
        // and time runs again.
        refresh.RefreshComponent();
        FrameLoop.Run(1f);
        Assert.Equal(0f, Time.timeScale);
        // These 9.5 s pass with timeScale at 0, so this wait too runs outside scaled time.
        FrameLoop.Run(9.5f);
        Assert.False(refresh.volume.enabled);
        FrameLoop.Run(0.5f);
        SceneManager.sceneLoaded -= loaded.Add;
        Assert.True(refresh.volume.enabled);
        Assert.Equal(SceneManager.GetActiveScene().name, loaded.Single().name);
        Assert.Same(derniere, refresh.musique.clip);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void MoveUP_AvanceVersLesXNegatifs()
    {
        var move = Add<moveUP>();
        move.speed = 2f;
        // 16 frames of 0.0625 s at speed 2 give 2 units toward negative x: from 0 to -2.
        FrameLoop.Run(1f);
        Assert.Equal(-2f, move.transform.position.x);
    }

    [Fact]
    public void PoseReussie_MonteLeScoreJusquALaFinDeLaPartie()
    {
        var pose = ScenePose();
        // Two hits and one frame bring the score to 70, shown as "70" with the x8 badge.
        pose.PoseReussi();
        pose.PoseReussi();
        FrameLoop.Frame(0.0625f);
        Assert.Equal((70, "70", "x8"), (pose.score.score, pose.scpreText.text, Badge(pose.score)));

        // After the game ends a further hit no longer changes the score.
        pose.GameReussite();
        pose.PoseReussi();
        FrameLoop.Frame(0.0625f);
        Assert.Equal(70, pose.score.score);
    }

    [Fact]
    public void Boutons_JouentLeurSonSurLeurSource()
    {
        var bouton = Add<SonBoutonUI>();
        var source = bouton.gameObject.AddComponent<AudioSource>();
        bouton.hoverSound = new AudioClip();
        bouton.clickSound = new AudioClip();
        // Each sound goes to the AudioSource on the button's own object, in call order.
        bouton.PlayHoverSound();
        bouton.PlayClickSound();
        Assert.Equal(new[] { bouton.hoverSound, bouton.clickSound }, source.oneShots);

        var ui = Add<UIController>();
        var sourceUi = ui.gameObject.AddComponent<AudioSource>();
        ui.clickSound = new AudioClip();
        ui.SonClick();
        Assert.Equal(new[] { ui.clickSound }, sourceUi.oneShots);
    }

    [Fact]
    public void LoadMusiqueOne_RetientLaMusique()
    {
        var data = Data();
        // LoadMusiqueOne keeps the given id in IDMusic.
        data.LoadMusiqueOne(2);
        Assert.Equal(2, data.IDMusic);
    }
}
