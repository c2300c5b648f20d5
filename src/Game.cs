/*
 * Creates a scene's objects by adding components and wiring their fields, and hands this builder
 * to Engine so a scene load rebuilds them. Main then reads input lines until none are left: the
 * first word picks an action, a line of just a number runs that many frames, and each line ends
 * with a printout of the texts, the car, the active men and the active marks.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Builds the scene and plays it from typed commands.
public static class Game
{
    public static GameObject menu;
    public static changeState canvas;
    public static buttonController buttons;

    public static void Build(string scene)
    {
        var car = new GameObject("car") { tag = "Player" };
        var player = car.AddComponent<playerController>();
        player.rb2d = car.AddComponent<Rigidbody2D>();
        player.src = car.AddComponent<AudioSource>();
        (player.pointsText, player.timeText) = (new Text(), new Text());
        menu = new GameObject("menu");
        canvas = new GameObject("canvas").AddComponent<changeState>();
        buttons = canvas.gameObject.AddComponent<buttonController>();
        var view = new GameObject("Main Camera").AddComponent<follower>();
        (view.target, view.z) = (car, -10);
        var body = new GameObject("body") { position = new(30, 0, 0) };
        body.AddComponent<Camera>().rb2d = body.AddComponent<Rigidbody2D>();
        var man = new GameObject("man") { position = new(-3, 3, 0) };
        var ludek = man.AddComponent<ludek>();
        ludek.rb2d = man.AddComponent<Rigidbody2D>();
        ludek.aud = man.AddComponent<AudioSource>();
        (ludek.man, ludek.gr) = (man, new GameObject("mark") { activeSelf = false });
        // Awake has already run on the copy when x is set, so the men start at x -3, 0 and 3, all
        // at y 3.
        Component.Instantiate(man).position.x = 0;
        Component.Instantiate(man).position.x = 3;
    }

    static string At(GameObject o) => $"{o.position.x:0.0},{o.position.y:0.0}";

    static void Main()
    {
        Engine.build = Build;
        Build("SampleScene");
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Action<bool> press = line.Split(' ')[0] switch
            {
                "menu" => _ => canvas.change(menu), "left" => buttons.turnLeft, "right" => buttons.turnRight, "drive" => buttons.drive, _ => _ => { }
            };
            press(!line.EndsWith(" off"));
            // TryParse reads the whole line, so "left 5" runs no frames: a command and a frame
            // count need separate lines.
            for (int.TryParse(line, out int n); n > 0; n--)
            {
                Engine.Frame();
            }
            var p = playerController.Instance;
            var on = GameObject.all.Where(o => o.activeSelf);
            Console.WriteLine($"time {p.timeText.text} points {p.pointsText.text} car {At(p.gameObject)} heading {p.rb2d.rotation:0} men "
                + string.Join(" ", on.Where(o => o.name == "man").Select(At)) + $" marks {on.Count(o => o.name == "mark")}");
        }
    }
}
