using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's scene and clock are shared state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests {
    public JobTests() => Engine.Reset();

    static void Play(float seconds) {
        // 0.25 is exact in binary, so Play(1) is 4 frames and Play(1.25f) is 5.
        for (float t = 0; t < seconds; t += 0.25f) Engine.Frame(0.25f);
    }

    /// <summary>
    /// Counts by exact y: 2 is the upper spawning point, -2 the lower.
    /// </summary>
    static int InLane(float y) => GameScene.Obstacles().Count(o => o.transform.position.y == y);

    [Fact]
    public void OneLaneSpawnsAtOnceTheOtherAfterTwoToThreeSecondsWithLowerGravityFlipped() {
        // A fixed 10 s interval and one entry with wait 0: at 2 s only one lane has spawned, and
        // by 3.25 s both have.
        GameScene.Spawner(10, 10, 0);
        Play(2);
        Assert.Single(GameScene.Obstacles());
        Play(1.25f);
        Assert.Equal(1, InLane(2));
        Assert.Equal(1, InLane(-2));
        Assert.All(GameScene.Obstacles(), o => Assert.Equal(o.transform.position.y > 0 ? 1 : -1, o.GetComponent<Rigidbody2D>().gravityScale));
    }

    [Fact]
    public void SpawnedObstaclesMoveAtWorldSpeed() {
        GameScene.Spawner(10, 10, 0);
        // Frame snapshots the scene before updating, so the obstacle spawned in this frame first
        // moves in the next; 4 frames × 0.25 s × 4 units a second take it from x 0 to -4.
        Engine.Frame(0.25f);
        Spawnable obstacle = Assert.Single(GameScene.Obstacles());
        Play(1);
        Assert.Equal(-4, obstacle.transform.position.x);
    }

    [Fact]
    public void LanesPickEveryEntryAndWaitItsWaitAtLeastOnTopOfTheInterval() {
        // If each spawn waits the 1 s interval plus 0.5 s, starting at once, 4 s hold spawns at 0,
        // 1.5 and 3 s in the busier lane.
        GameScene.Spawner(1, 1, 0.5f, 0.5f);
        Play(4);
        Assert.Equal(3, System.Math.Max(InLane(2), InLane(-2)));
        GameScene.Spawner(0.25f, 0.25f, 0, 0);
        Play(10);
        // GameScene gives each entry its index as its layer, so seeing layers 0 and 1 shows both
        // entries were picked.
        Assert.Equal(new[] { 0, 1 }, GameScene.Obstacles().Select(o => o.gameObject.layer).Distinct().OrderBy(l => l));
    }

    [Fact]
    public void PauseFreezesAllButTheSpawnersObjectAndTheUILayer() {
        SpawnerManager spawner = GameScene.Spawner(0.5f, 0.5f, 0);
        UpdateScoreUI ui = new GameObject { layer = 5 }.AddComponent<UpdateScoreUI>();
        Play(3.5f);
        Spawnable[] obstacles = GameScene.Obstacles();
        Rigidbody2D body = obstacles[0].GetComponent<Rigidbody2D>();
        // A non-zero velocity lets the test see the pause zero it.
        body.velocity = new Vector2(1, 1);
        spawner.OnPauseWorld();
        Play(5);
        // The same obstacles in the same order: nothing spawned or was destroyed in 5 s.
        Assert.Equal(obstacles, GameScene.Obstacles());
        Assert.Equal(Vector2.zero, body.velocity);
        Assert.All(obstacles, o => Assert.Null(o.GetComponent<Rigidbody2D>()));
        Assert.All(obstacles, o => Assert.All(o.gameObject.GetComponents<MonoBehaviour>(), m => Assert.False(m.enabled)));
        Assert.True(spawner.enabled && ui.enabled);
    }

    [Fact]
    public void TimerExpiresAfterItsDurationTakesANewOneAtTheNextStartAndHasExpiredIgnoresStarted() {
        Timer timer = new Timer(1);
        Play(1);
        Assert.True(timer.HasExpired());
        Assert.False(timer.IsSetAndHasExpired());
        // Started at 1 s with duration 1. The Start at 1.75 s must not move the expiry past 2 s.
        // The duration of 2 applies only from the Start at 2 s: not expired at 3 s, expired at 4
        // s.
        timer.Start();
        timer.SetDuration(2);
        Play(0.75f);
        timer.Start();
        Assert.False(timer.IsSetAndHasExpired());
        Play(0.25f);
        Assert.True(timer.IsSetAndHasExpiredIfSoReset());
        Assert.False(timer.Started());
        timer.Start();
        Play(1);
        Assert.False(timer.HasExpired());
        Play(1);
        Assert.True(timer.HasExpiredIfSoReset());
        // HasExpiredIfSoReset has cleared the start, so the timer no longer counts as set.
        Assert.False(timer.IsSetAndHasExpired());
    }

    [Fact]
    public void ScoreLabelsShowTheScores() {
        Text label = new GameObject().AddComponent<Text>();
        UpdateScoreUI score = label.gameObject.AddComponent<UpdateScoreUI>();
        UpdateHighScoreUI highScore = label.gameObject.AddComponent<UpdateHighScoreUI>();
        Engine.Serialize(score, "label", label);
        Engine.Serialize(highScore, "label", label);
        score.UpdateScore(9.9f);
        // 9.9 shows as 9. Both components share one label, so the next write replaces this text.
        Assert.Equal("Score: 9", label.text);
        highScore.UpdateHighScore(12);
        Assert.Equal("High Score: 12", label.text);
    }

    [Fact]
    public void ScoreSliderFollowsTheScore() {
        UIViewScoreSlider view = new GameObject().AddComponent<UIViewScoreSlider>();
        Slider slider = view.gameObject.AddComponent<Slider>();
        Engine.Serialize(view, "slider", slider);
        view.OnMaxScoreSet(50);
        view.OnScoreChanged(20);
        Assert.Equal(50, slider.maxValue);
        Assert.Equal(20, slider.value);
    }

    [Fact]
    public void StatsMenuShowsStoredDeathsAndHighscoreOrZero() {
        // The first pass has nothing stored and expects 0. The values stored at its end are what
        // the second menu reads.
        foreach ((string deathsShown, string highscoreShown) in new[] { ("0", "0"), ("3", "42") }) {
            GameObject menu = new GameObject();
            UpdateEndlessStatsMenuDeaths deaths = menu.AddComponent<UpdateEndlessStatsMenuDeaths>();
            UpdateEndlessStatsMenuHighscore highscore = menu.AddComponent<UpdateEndlessStatsMenuHighscore>();
            deaths.text = menu.AddComponent<Text>();
            highscore.text = menu.AddComponent<Text>();
            Engine.Frame(0.25f);
            Assert.Equal(deathsShown, deaths.text.text);
            Assert.Equal(highscoreShown, highscore.text.text);
            PlayerPrefs.SetInt("Deaths", 3);
            PlayerPrefs.SetInt("Highscore", 42);
        }
    }

    [Fact]
    public void SceneFieldStandsForItsSceneName() {
        Utilities.SceneField scene = new Utilities.SceneField();
        Engine.Serialize(scene, "sceneName", "Endless");
        // The implicit conversion to string yields the serialized sceneName.
        string name = scene;
        Assert.Equal("Endless", name);
    }
}
