// The engine's part: the scene, then a frame a line read.
using MazeGame;
using UnityEngine;

GameObject body = new();
body.AddComponent<Rigidbody>();
body.AddComponent<Player>();
Camera.main = new GameObject().AddComponent<Camera>();
GameObject portalCamera = new();
portalCamera.AddComponent<Camera>();
Portal portal = portalCamera.AddComponent<Portal>();
portal.portalMaterial = new();
portal.playerCamera = Camera.main;
portal.targetPortalRender = new() { transform = { position = new(0, 0, 10) } };
portal.otherPortalRender = new() { transform = { position = new(20, 0, 0) } };

while (Console.ReadLine() is string line)
{
    // Appending " 0 0 0" leaves at least three parts, so a line of keys alone such as "WSAD" gives
    // zero mouse movement and an empty line gives keys "0"; values past the third are ignored.
    string[] parts = (line + " 0 0 0").Split(' ', StringSplitOptions.RemoveEmptyEntries);
    Input.keys = parts[0];
    Input.mouseX = float.Parse(parts[1]);
    Input.mouseY = float.Parse(parts[2]);
    // Each input line is exactly one engine frame, printed right after it.
    Engine.Frame();
    Console.WriteLine($"player {body.transform.position} view {Camera.main.transform.rotation.eulerAngles} " +
        $"portal {portal.transform.position} {portal.transform.rotation.eulerAngles}");
}
// Runs once input ends, showing the cursor state and portal texture left by the last frame.
Console.WriteLine($"cursor {Cursor.lockState} visible {Cursor.visible} {portal.portalMaterial.mainTexture}");
