// Plays the engine's part for a camera looking down.
using UnityEngine;
using static UnityEngine.TouchPhase;

var go = new GameObject();
var t = go.transform;
t.forward = new(0, -1, 0);
t.up = new(0, 0, 1);
go.AddComponent<Camera>();
var controller = go.AddComponent<CameraController>();
go.SendMessage("Start");

void Frame(TouchPhase phase, params float[] xs)
{
    // Each x becomes a touch at y 300, mid-height of the stub's 600-pixel screen.
    Input.touches = System.Array.ConvertAll(xs, x => new Touch { position = new(x, 300), phase = phase });
    go.SendMessage("Update");
    go.SendMessage("LateUpdate");
    System.Console.WriteLine($"{phase}: distance {controller.distance}, camera {t.position}");
}

// Two fingers spread from 100 to 200 px apart, then one finger drags 100 px right.
Frame(Began, 350, 450);
Frame(Moved, 325, 475);
Frame(Moved, 300, 500);
Frame(Began, 400);
Frame(Moved, 500);
