// Plays the engine's part for the scripts in src/ and prints what each job produced.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The interval runs from 1 to 2 s, with two entries per lane that wait at least 0 and 0.5 s.
// Play(6) is 60 frames of 0.1 s.
SpawnerManager spawner = GameScene.Spawner(1, 2, 0, 0.5f);
Play(6);
foreach (Spawnable o in GameScene.Obstacles()) {
    // The spawning points are at y 2 and -2, so the sign of y gives the lane. The tests expect
    // gravityScale 1 above and -1 below.
    Console.WriteLine($"Obstacle {(o.transform.position.y > 0 ? "above" : "below")} at {o.transform.position}, gravityScale {o.GetComponent<Rigidbody2D>().gravityScale}");
}
// Positions print with two decimals, so the paused check compares them only to that precision.
string Positions() => string.Join(" ", GameScene.Obstacles().Select(o => o.transform.position));
spawner.OnPauseWorld();
string paused = Positions();
Play(3);
Console.WriteLine($"Paused; 3 s later nothing moved or spawned: {paused == Positions()}");

GameObject hud = new GameObject { layer = LayerMask.NameToLayer("UI") };
Slider slider = hud.AddComponent<Slider>();
UpdateScoreUI score = hud.AddComponent<UpdateScoreUI>();
UpdateHighScoreUI highScore = hud.AddComponent<UpdateHighScoreUI>();
UIViewScoreSlider scoreSlider = hud.AddComponent<UIViewScoreSlider>();
// The Texts are added in this order, and GetComponents<Text> lists them in the same order on the
// HUD line.
Engine.Serialize(score, "label", hud.AddComponent<Text>());
Engine.Serialize(highScore, "label", hud.AddComponent<Text>());
Engine.Serialize(scoreSlider, "slider", slider);
score.UpdateScore(9.9f);
highScore.UpdateHighScore(120);
scoreSlider.OnMaxScoreSet(120);
scoreSlider.OnScoreChanged(9.9f);
Console.WriteLine($"HUD: {string.Join(", ", hud.GetComponents<Text>().Select(t => t.text))}, slider {slider.value}/{slider.maxValue}");

// The first pass runs with nothing stored. What it stores at its end is read by the second menu's
// Start after one 0.1 s frame.
foreach (string when in new[] { "nothing stored", "after a run" }) {
    GameObject menu = new GameObject();
    UpdateEndlessStatsMenuDeaths deaths = menu.AddComponent<UpdateEndlessStatsMenuDeaths>();
    UpdateEndlessStatsMenuHighscore highscore = menu.AddComponent<UpdateEndlessStatsMenuHighscore>();
    deaths.text = menu.AddComponent<Text>();
    highscore.text = menu.AddComponent<Text>();
    Play(0.1f);
    Console.WriteLine($"Endless stats menu, {when}: deaths {deaths.text.text}, highscore {highscore.text.text}");
    PlayerPrefs.SetInt("Deaths", 7);
    PlayerPrefs.SetInt("Highscore", 120);
}

Timer timer = new Timer(1.5f);
timer.Start();
Play(1);
Console.Write($"Timer(1.5 s): after 1 s expired {timer.IsSetAndHasExpired()}");
Play(0.5f);
Console.WriteLine($", after 1.5 s expired {timer.IsSetAndHasExpiredIfSoReset()}, then started {timer.Started()}");

Utilities.SceneField scene = new Utilities.SceneField();
Engine.Serialize(scene, "sceneName", "Endless");
Console.WriteLine("SceneField as a string: " + scene);

static void Play(float seconds) {
    // Runs seconds × 10 frames, and a part frame counts as a whole one: 0.1 s is one frame, 0.5 s
    // is five.
    for (int frame = 0; frame < seconds * 10; frame++) Engine.Frame(0.1f);
}

/// <summary>The game scene: a spawner whose lanes get a prefab (on its own layer) per waitAtLeast.</summary>
public static class GameScene {
    /// <summary>
    /// Select passes Prefab each waitAtLeast together with its index, and that index becomes the
    /// prefab's layer. Each lane gets its own prefabs.
    /// </summary>
    public static SpawnerManager Spawner(float minInterval, float maxInterval, params float[] waitAtLeast) {
        SpawnerManager spawner = new GameObject().AddComponent<SpawnerManager>();
        spawner.aboveObstacles = waitAtLeast.Select(Prefab).ToArray();
        spawner.belowObstacles = waitAtLeast.Select(Prefab).ToArray();
        Engine.Serialize(spawner, "spawningPointAbove", Point(2));
        Engine.Serialize(spawner, "spawningPointBelow", Point(-2));
        Engine.Serialize(spawner, "minSpawnInterval", minInterval);
        Engine.Serialize(spawner, "maxSpawnInterval", maxInterval);
        Engine.Serialize(spawner, "worldSpeed", 4f);
        return spawner;
    }

    static SpawnerManager.SpawnableInfo Prefab(float waitAtLeast, int layer) {
        GameObject prefab = new GameObject { layer = layer };
        // Outside the scene the prefab gets no Start or Update and is left out of Obstacles, so
        // only spawned copies count.
        Engine.Scene.Remove(prefab);
        prefab.AddComponent<Rigidbody2D>();
        return new SpawnerManager.SpawnableInfo { spawnable = prefab.AddComponent<Spawnable>(), waitAtLeast = waitAtLeast };
    }

    static Transform Point(float y) {
        Transform point = new GameObject().transform;
        point.position = new Vector2(0, y);
        return point;
    }

    public static Spawnable[] Obstacles() =>
        GameObject.FindObjectsOfType<GameObject>().Select(go => go.GetComponent<Spawnable>()).Where(s => s != null).ToArray();
}
