// The host's part: the build list's two scenes, made in code from the project's classes with the
// values that an inspector would hold.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    // A new run of the program: the menu loaded and its first frame run.
    public static void Start()
    {
        Engine.NewRun(typeof(GameManager).Assembly, Menu, Game);
        Engine.Frame();
    }

    static Text Label(string name, string text = "")
    {
        var label = new GameObject(name).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static void Menu()
    {
        new GameObject("Startbuttons").AddComponent<Startbuttons>();
        var stats = new GameObject("Stats").AddComponent<Stats>();
        stats.skillTextinput = Label("Skill points");
        stats.strText = Label("Str");
        stats.chaText = Label("Cha");
        stats.intText = Label("Int");
        new GameObject("buttons").AddComponent<buttons>();
    }

    static void Game()
    {
        // 12 units over 600 pixels: Beacon's 10 by 10 square spans pixels 150 to 650 across and 50 to 550 up.
        var camera = new GameObject("Main Camera").AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 10, 0);
        camera.orthographicSize = 6;

        new GameObject("InputManager").AddComponent<InputManager>();

        var manaBar = new GameObject("Mana bar").AddComponent<RectTransform>();
        manaBar.sizeDelta = new Vector2(200, 20);
        new GameObject("UIManager").AddComponent<UIManager>().Set("ManaBarTransform", manaBar).coinDisplay = Label("Coins", "100");

        // The player settles at 5 units a second, an enemy at 2 (force over drag).
        var player = new GameObject("Player");
        player.AddComponent<Rigidbody>().drag = 5;
        var controller = player.AddComponent<PlayerController>();
        controller.playerSpeed = 25;

        new GameObject("GameManager").AddComponent<GameManager>().Set("player", controller);

        var enemy = new GameObject("Enemy", false);
        enemy.AddComponent<Rigidbody>().drag = 5;
        enemy.AddComponent<Enemy>();
        enemy.AddComponent<BillboardEffect>();

        var spawnPoints = new List<Transform>();
        foreach (var (x, z) in new[] { (0f, 4.5f), (4.5f, 0f), (0f, -4.5f), (-4.5f, 0f) })
        {
            var point = new GameObject("Spawn point").transform;
            point.position = new Vector3(x, 0, z);
            spawnPoints.Add(point);
        }
        // One or two enemies every 4 to 6 seconds.
        var entities = new GameObject("EntityManager").AddComponent<EntityManager>()
            .Set("SpawnPoints", spawnPoints).Set("EnemyPrefabList", new List<GameObject> { enemy });
        entities.TimeBetweenSpawn = new EntityManager.MinMaxPairf { Min = 4, Max = 6 };
        entities.NumberOfSpawns = new EntityManager.MinMaxPairf { Min = 0, Max = 1.5f };

        new GameObject("Beacon").AddComponent<Beacon>().player = controller;
    }
}
