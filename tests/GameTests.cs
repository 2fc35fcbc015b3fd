/*
 * These tests check the menu and game scripts from outside, through Program.Command and
 * Engine.Frame, and then read what is live in Engine.Live by object name, along with the Text
 * labels and the mana bar's width. xUnit builds a new instance for each test, so the constructor's
 * new run resets the engine's and the scripts' static state before every test. The expected
 * positions follow from the camera in Scenes.Game: 0.02 world units per pixel, centred on pixel
 * (400, 300).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each test is a new run of the program, through the example's scenes and commands.
public class GameTests
{
    public GameTests() => Scenes.Start();

    /// <summary>
    /// First throws when no live object has the name, so a test fails here if the object was
    /// destroyed or its scene was unloaded.
    /// </summary>
    static GameObject Find(string name) => Engine.Live.First(g => g.name == name);
    static string Text(string name) => Find(name).GetComponent<Text>().text;
    static float ManaBar() => ((RectTransform)Find("Mana bar").transform).rect.width;
    /// <summary>
    /// Instantiate adds "(Clone)" to the copy's name, so this picks out only spawned enemies.
    /// </summary>
    static List<GameObject> Enemies() => Engine.Live.Where(g => g.name == "Enemy(Clone)").ToList();
    static List<Vector3> SpawnPoints() => Engine.Live.Where(g => g.name == "Spawn point").Select(g => g.transform.position).ToList();
    /// <summary>
    /// Allows 0.05 units of slack for bodies that settle under drag rather than landing exactly.
    /// </summary>
    static void Near(Vector3 want, Vector3 got) => Assert.True((want - got).magnitude < 0.05f, got + " is not near " + want);

    [Fact]
    public void StartgameLoadsTheGameWithTheFirstBatchAtSpawnPoints()
    {
        Assert.Null(Program.Command("press Startgame"));
        Assert.DoesNotContain(Engine.Live, g => g.name == "Stats");
        Assert.InRange(Enemies().Count, 1, 2);
        Assert.All(Enemies(), e => Assert.Contains(e.transform.position, SpawnPoints()));
        // At 100 frames a second they still chase at no more than 2 units a second.
        Engine.FrameTime = 0.01f;
        Program.Command("wait 0.5");
        Assert.All(Enemies(), e => Assert.InRange(e.GetComponent<Rigidbody>().velocity.magnitude, 1, 2));
    }

    [Fact]
    public void AddButtonsSpendSkillPointsUntilNoneAreLeft()
    {
        int points = Stats.skillPoints;
        // Joins the four labels with bars, so one assert checks them all in order.
        string Texts() => string.Join("|", new[] { "Skill points", "Str", "Cha", "Int" }.Select(Text));
        Assert.InRange(points, 5, 9);
        Assert.Equal($"Skill points:{points}|Str: 1|Cha: 2|Int: 3", Texts());
        foreach (var stat in new[] { "Str", "Cha", "Int" }) Program.Command("press AddButton" + stat);
        Assert.Equal($"Skill points:{points - 3}|Str: 2|Cha: 3|Int: 4", Texts());
        // Presses Str points minus 2 times, one more than the points left. With 5 points, three
        // presses run and only two take effect, so Str goes from 2 to 4. Str ending at points
        // minus 1 and Cha staying at 3 show that a press at zero points changes nothing.
        for (int i = 3; i <= points; i++) Program.Command("press AddButtonStr");
        Program.Command("press AddButtonCha");
        Assert.Equal($"Skill points:0|Str: {points - 1}|Cha: 3|Int: 4", Texts());
    }

    [Fact]
    public void ClicksInsideTheSquareMoveTheMarkerAndThePlayerWithAnyButton()
    {
        Program.Command("press Startgame");
        // Pixel (500, 400) gives x = (500 − 400) × 0.02 = 2 and z = (400 − 300) × 0.02 = 2.
        Program.Command("click 500 400");
        Near(new Vector3(2, 0, 2), Find("Beacon").transform.position);
        Program.Command("wait 4");
        Near(new Vector3(2, 0, 2), Find("Player").transform.position);
        Near(Vector3.zero, Find("Player").GetComponent<Rigidbody>().velocity);
        // Gives x = −2 and z = 1, here with button 1.
        Program.Command("click 300 350 1");
        Near(new Vector3(-2, 0, 1), Find("Beacon").transform.position);
        // Pixel (400, 200) maps to (0, 0, −2). The next click, at x pixel 680, lies outside the
        // 150 to 650 square, so the marker stays put.
        Program.Command("click 400 200 2");
        Program.Command("click 680 300");
        Program.Command("wait 4");
        Near(new Vector3(0, 0, -2), Find("Beacon").transform.position);
        Near(new Vector3(0, 0, -2), Find("Player").transform.position);
        // At 100 frames a second the player still walks at no more than 5 units a second.
        Engine.FrameTime = 0.01f;
        Program.Command("click 500 400");
        Program.Command("wait 0.6");
        Assert.InRange(Find("Player").GetComponent<Rigidbody>().velocity.magnitude, 4, 5);
    }

    [Fact]
    public void EnemiesComeInBatchesChaseThePlayerFaceTheCameraAndCostCoinsOnHit()
    {
        Program.Command("press Startgame");
        var seen = new HashSet<GameObject>();
        int batches = 0;
        // The loop's increment runs a frame after each check, giving 350 frames, which is 7
        // seconds at the default 0.02.
        for (int frame = 0; frame < 350; frame++, Engine.Frame())
        {
            // seen.Add passes only enemies not met in an earlier frame, so each batch is counted
            // once.
            var batch = Enemies().Where(seen.Add).ToList();
            if (batch.Count == 0) continue;
            batches++;
            Assert.InRange(batch.Count, 1, 2);
            Assert.All(batch, e => Assert.Contains(e.transform.position, SpawnPoints()));
        }
        Assert.Equal(2, batches);
        // An enemy seen earlier but no longer live is counted as a hit, and each hit costs 10
        // coins.
        int hits = seen.Count(e => !Engine.Live.Contains(e));
        Assert.InRange(hits, 1, seen.Count);
        Assert.Equal((100 - 10 * hits).ToString(), Text("Coins"));
        var camera = Find("Main Camera").transform.position;
        Assert.All(Enemies(), e => Near((camera - e.transform.position).normalized, e.transform.forward));
    }

    [Fact]
    public void AFullManaBarClearsTheEnemiesAndSpeedsUpTheNextWave()
    {
        Program.Command("press Startgame");
        // Runs 500 frames of 0.02 seconds each.
        Program.Command("wait 10");
        Assert.InRange(ManaBar(), 99, 101);
        var before = Enemies();
        // Keeps the enemy list from the frame before Wave leaves 0, so the next assert checks that
        // exactly those enemies were removed.
        for (; GameManager.Wave == 0 && !Engine.Quit; Engine.Frame()) before = Enemies();
        Assert.All(before, e => Assert.DoesNotContain(e, Engine.Live));
        Assert.InRange(ManaBar(), 0, 1);
        var entities = EntityManager._instance;
        // Both spawn intervals shrink by the factor 0.98, and both spawn counts rise by 0.5.
        Assert.Equal(new[] { 4 * 0.98f, 6 * 0.98f, 0.5f, 2 }, new[] { entities.TimeBetweenSpawn.Min,
            entities.TimeBetweenSpawn.Max, entities.NumberOfSpawns.Min, entities.NumberOfSpawns.Max });
    }

    [Fact]
    public void ClosegameQuits()
    {
        Program.Command("press Closegame");
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void TheGameQuitsAtZeroCoins()
    {
        var log = new StringWriter();
        // The stub's Debug.Log writes to standard error, so this captures the game-over message.
        Console.SetError(log);
        Program.Command("press Startgame");
        // Wait stops early once Quit is set, so the 300 seconds are an upper bound.
        Program.Command("wait 300");
        Assert.True(Engine.Quit);
        Assert.True(GameManager.CoinCount <= 0);
        Assert.Contains("Game Over.", log.ToString());
    }
}
