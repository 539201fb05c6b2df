/*
 * Drives a touch camera: two-finger pinches change a zoom distance and one-finger drags pan a
 * stored anchor point horizontally. Update records touch positions on Began and applies changes on
 * Moved; LateUpdate then places the camera each frame at the anchor, backed off along its forward
 * axis by the distance.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public float distance = 8f;
    public float scaleFactor = 2f;
    public float maxDistance = 20f;
    public float minDistance = 2f;
    public bool useMouse = true;
    public bool lookObj = false;
    public float xMin = -100f;
    public float xMax = 100f;
    public float zMin = -100f;
    public float zMax = 100f;

    private Camera m_Camera;
    private Vector3 m_CameraOffset;
    private Vector2 oldPosition1;
    private Vector2 oldPosition2;
    private Vector2 lastSingleTouchPosition;

    private void Start()
    {
        m_Camera = GetComponent<Camera>();
        // The starting position becomes the anchor, so the first LateUpdate pulls the camera back
        // from it by distance.
        m_CameraOffset = m_Camera.transform.position;
    }

    private void Update()
    {
        // If there are two touches on the device...
        if (Input.touchCount == 2)
        {
            // ... note where they begin, then zoom as they move
            var touch1 = Input.GetTouch(0);
            var touch2 = Input.GetTouch(1);
            // A Began on either finger resets both baselines, so adding a second finger doesn't
            // register as a jump in spread.
            if (touch1.phase == TouchPhase.Began || touch2.phase == TouchPhase.Began)
            {
                oldPosition1 = touch1.position;
                oldPosition2 = touch2.position;
            }
            else if (touch1.phase == TouchPhase.Moved || touch2.phase == TouchPhase.Moved)
            {
                ScaleCamera();
            }
        }
        else if (Input.touchCount == 1)
        {
            var touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began)
            {
                lastSingleTouchPosition = touch.position;
            }
            else if (touch.phase == TouchPhase.Moved)
            {
                MoveCamera(touch.position);
            }
        }
    }

    // pinch/expand to zoom
    private void ScaleCamera()
    {
        // Store both touches.
        var touchZero = Input.GetTouch(0);
        var touchOne = Input.GetTouch(1);
        var newDistance = Vector3.Distance(touchZero.position, touchOne.position);
        var oldDistance = Vector3.Distance(oldPosition1, oldPosition2);
        // Spreading fingers shrinks distance to zoom in: a spread growing from 100 to 150 pixels
        // with scaleFactor 2 at deltaTime 0.02 gives 8 − 50×2×0.02 = 6.
        distance -= (newDistance - oldDistance) * scaleFactor * Time.deltaTime;

        // Make sure the new value is within a range
        distance = Mathf.Clamp(distance, minDistance, maxDistance);

        // Baselines advance on each move, so the next frame measures only the new change.
        oldPosition1 = touchZero.position;
        oldPosition2 = touchOne.position;
    }

    private void LateUpdate()
    {
        // Update the cameras position according to the current values
        var camTransform = m_Camera.transform;
        var pos = m_CameraOffset + (camTransform.forward * -distance);
        camTransform.position = pos;
    }

    // Shift the camera by a certain amount
    void MoveCamera(Vector3 screenPos)
    {
        Vector3 mDownPos = m_Camera.ScreenToWorldPoint(new Vector3(lastSingleTouchPosition.x, lastSingleTouchPosition.y, -1));
        Vector3 mNowPos = m_Camera.ScreenToWorldPoint(new Vector3(screenPos.x, screenPos.y, -1));
        Vector3 delta = mNowPos - mDownPos;
        // Only the horizontal delta moves the anchor, scaled by camera height so that higher views
        // pan further; the anchor's y stays fixed.
        m_CameraOffset += new Vector3(delta.x, 0, delta.z) * m_Camera.transform.position.y;
        m_CameraOffset = new Vector3(Mathf.Clamp(m_CameraOffset.x, xMin, xMax), m_CameraOffset.y, Mathf.Clamp(m_CameraOffset.z, zMin, zMax));
        lastSingleTouchPosition = screenPos;
    }
}
