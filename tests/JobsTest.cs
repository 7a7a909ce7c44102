/*
 * Runs the entry point of the assembly holding Player on scripted input lines, one frame per line,
 * and checks the text it prints. Run clears the static scene and swaps console input and output
 * before each run. Cursor, Input and the scene stay static between runs, so a test can reset them
 * beforehand or keep driving frames afterwards.
 */
using MazeGame;
using UnityEngine;
using Xunit;

public class JobsTest
{
    static string Run(string frames)
    {
        // Without this, components from an earlier run would still get Start and Update on every
        // frame.
        Component.scene.Clear();
        StringWriter output = new();
        Console.SetIn(new StringReader(frames));
        Console.SetOut(output);
        // The outer array is the argument list, holding a single empty string[] for args.
        typeof(Player).Assembly.EntryPoint.Invoke(null, new[] { new string[0] });
        return output.ToString();
    }

    [Fact]
    public void Look()
    {
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
        // From pitch 0, yaw 180, 10 degrees a unit.
        string output = Run("- 20 20\n- -5 -30");
        Assert.Contains("view (270.00, 20.00, 0.00)", output);
        Assert.Contains("view (90.00, 330.00, 0.00)", output);
        Assert.Contains("cursor Locked visible False", output);
    }

    [Fact]
    public void Walk()
    {
        // Yaw 180, W over S, D over A: 0.02 * 200 / 15 / sqrt(2) = 0.19 each way.
        Assert.Contains("player (-0.19, 0.00, -0.19) view (0.00, 180.00, 0.00) portal (20.19, 0.00, 10.19)",
            Run("-\nWSAD\nWSAD"));
    }

    [Fact]
    public void SetAxes()
    {
        Run("-");
        // The scene still holds this run's objects, and Input still holds "-" with zero mouse, so
        // this extra frame adds no turn of its own.
        Player player = Component.scene.OfType<Player>().Single();
        player.SetXAxis = 120;
        player.SetYAxis = 45;
        Engine.Frame();
        Assert.Equal("(90.00, 45.00, 0.00)", Camera.main.transform.rotation.eulerAngles.ToString());
    }

    [Fact]
    public void PortalView()
    {
        string output = Run("- 9 -3");
        Assert.Contains("portal (20.00, 0.00, 10.00) (30.00, 90.00, 0.00)", output);
        // This is the printed form of the portal material's RenderTexture record, which gives its
        // members as name = value.
        Assert.Contains("width = 1920, height = 1080", output);
    }
}
