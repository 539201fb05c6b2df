/*
 * Drives CameraController through the stub engine with scripted touches and checks where the
 * camera ends up. Each test builds its own camera and sends Start. Frame turns x, y pairs into
 * touches of one phase, sends Update then LateUpdate, and returns the position.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static UnityEngine.TouchPhase;

// A camera looking down, distance above its pivot at the origin.
public class CameraControllerTests
{
    readonly GameObject go = new();
    readonly CameraController controller;

    public CameraControllerTests()
    {
        go.transform.forward = new(0, -1, 0);
        go.transform.up = new(0, 0, 1);
        go.AddComponent<Camera>();
        controller = go.AddComponent<CameraController>();
        go.SendMessage("Start");
    }

    Vector3 Frame(TouchPhase phase, params float[] xy)
    {
        Input.touches = xy.Chunk(2).Select(p => new Touch { position = new(p[0], p[1]), phase = phase }).ToArray();
        go.SendMessage("Update");
        go.SendMessage("LateUpdate");
        return go.transform.position;
    }

    [Fact]
    public void SpreadingFingersZoomInDownToMinDistance()
    {
        Assert.Equal(8, Frame(Began, 350, 300, 450, 300).y);
        Assert.Equal(6, Frame(Moved, 325, 300, 475, 300).y, 4);
        // Fingers 800 px apart span the whole stub screen, which should push the distance to its
        // lower clamp.
        Assert.Equal(controller.minDistance, Frame(Moved, 0, 300, 800, 300).y);
    }

    [Fact]
    public void DraggingOneFingerPansOnXAndZWithinBounds()
    {
        Frame(Began, 400, 300);
        // 100 px right and up at height 8.
        var moved = Frame(Moved, 500, 400);
        // In the stub camera at depth 8, 100 px is 2 × 100 × 8 × tan 30° / 600 ≈ 1.5396 world
        // units, and the camera is expected to move against the drag.
        Assert.Equal(-1.5396, moved.x, 3);
        Assert.Equal(8, moved.y);
        Assert.Equal(-1.5396, moved.z, 3);
        Assert.Equal(controller.xMin, Frame(Moved, 100000, 400).x);
    }
}
