/*
 * Drives the game through its canvas and buttons and checks the texts, positions, stored scores
 * and printed sounds. Each test first makes the next Frame clear every object not kept and rebuild
 * the scene. It runs that one frame and only then captures console output, so sounds from setup or
 * from the previous test are not read. Frames last 0.02 s, so Play(50) is one second.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    readonly System.IO.StringWriter sounds = new();
    static playerController car => playerController.Instance;

    public GameTests()
    {
        Engine.build = Game.Build;
        // Any non-null name makes the frame rebuild, and Build ignores the name.
        Engine.scene = "";
        Play(1);
        System.Console.SetOut(sounds);
    }

    static void Play(int frames)
    {
        while (frames-- > 0)
        {
            Engine.Frame();
        }
    }

    static GameObject[] All(string name) => GameObject.all.Where(o => o.activeSelf && o.name == name).ToArray();

    [Fact]
    public void MenuStartsTheRound()
    {
        PlayerPrefs.SetInt("high", 7);
        Game.canvas.change(Game.canvas.gameObject);
        Play(60);
        Assert.Equal("20 7", car.timeText.text + " " + car.pointsText.text);
        Game.canvas.change(Game.menu);
        Play(51);
        Assert.Equal("19 0 0 False", $"{car.timeText.text} {car.pointsText.text} {All("menu").Length} {Game.canvas.gameObject.activeSelf}");
    }

    [Fact]
    public void CarDrivesTurnsAndStops()
    {
        Game.canvas.change(Game.menu);
        Game.buttons.drive(true);
        Game.buttons.turnLeft(true);
        Play(50);
        var (p, r) = (car.transform.position, car.rb2d.rotation);
        Assert.True(p.y > 2 && p.x < 0 && r > 0 && sounds.ToString().Contains("car"));
        Game.buttons.turnLeft(false);
        Game.buttons.turnRight(true);
        Game.buttons.drive(false);
        Play(2);
        Assert.True(car.transform.position == p && car.rb2d.rotation < r);
    }

    [Fact]
    public void TouchedPedestrianRespawnsAndLeavesAMark()
    {
        var men = All("man");
        // At x 0.5 this man is within Engine's touch distance of 1 from a car at the origin, where
        // Build places it.
        men[0].position = new(0.5f, 0, 0);
        men[1].position = men[2].position = new(20, 20, 0);
        Play(1);
        Assert.Equal("1 3 3 sound: man", $"{car.points} {All("mark").Length} {All("man").Length} {sounds}".Trim());
        // Expects a mark at 0.2, which is the touched man's x of 0.5 shifted by -0.3.
        Assert.Contains(-0.3f + 0.5f, All("mark").Select(m => m.position.x));
    }

    [Fact]
    public void RoundEndKeepsTheBestScore()
    {
        PlayerPrefs.SetInt("high", 3);
        Game.canvas.change(Game.menu);
        car.points = 5;
        car.time = 0;
        Play(2);
        car.time = 0;
        Play(2);
        Assert.Equal("5 5 1", $"{PlayerPrefs.GetInt("high")} {car.pointsText.text} {All("menu").Length}");
    }

    [Fact]
    public void CameraFollowsTheCarsY()
    {
        car.transform.position = new(4, 7, 0);
        Play(1);
        // Only y follows the car; x stays at 0, and z keeps the -10 set by Build.
        Assert.Equal(new Vector3(0, 7, -10), All("Main Camera")[0].position);
    }

    [Fact]
    public void SlowBodyIsPushedUp()
    {
        Game.canvas.change(Game.menu);
        Play(20);
        Assert.InRange(All("body")[0].c.OfType<Rigidbody2D>().Single().velocity.y, 1, 1.3f);
    }
}
