/*
 * Touch-drag look on the right half of the screen: each call picks a touch there and records it on
 * Began. On Moved it turns the body by the drag since the last frame, as the mouse look does, and
 * roll is then locked to 0.
 */
using UnityEngine;

public class PlayerControlViewOnPhone
{
    private PlayerInfo info;
    private bool isDown;
    private Vector3 startPosition;
    public Vector3 finalPosition;
    public int controlTouch;
    private float x;
    private float y;

    public PlayerControlViewOnPhone(PlayerInfo info)
    {
        this.info = info;
    }

    public void Init()
    {
    }

    public void Use()
    {
        // A stored index can outlive its touch when fingers lift, so it falls back to 0 before
        // use.
        if (controlTouch >= Input.touchCount) controlTouch = 0;

        // The loop leaves the highest-index right-half touch; if none is there, the position test
        // below skips the frame.
        for (var i = 0; i < Input.touchCount; i++)
            if (Input.GetTouch(i).position.x > Screen.width / 2)
                controlTouch = i;

        if (Input.touchCount > 0)
            if (Input.touches[controlTouch].position.x > Screen.width / 2)
            {
                // Stationary and Ended phases leave the view unchanged; Began only sets the start
                // point.
                if (Input.GetTouch(controlTouch).phase == TouchPhase.Began)
                {
                    startPosition = Input.touches[controlTouch].position;
                }
                else if (Input.touches[controlTouch].phase == TouchPhase.Moved)
                {
                    finalPosition = Input.touches[controlTouch].position;
                    x = finalPosition.x - startPosition.x;
                    y = finalPosition.y - startPosition.y;
                    // The step is clamped so that the total pitch stays within the head angles.
                    var pitch = Mathf.DeltaAngle(0, info.transform.localEulerAngles.x);
                    info.gameObject.transform.Rotate(
                        Mathf.Clamp(-y * info.attribute.sensitivity * Time.deltaTime, -info.attribute.minHeadAngle - pitch,
                            info.attribute.maxHeadAngle - pitch),
                        x * info.attribute.sensitivity * Time.deltaTime, 0);
                    startPosition = Input.touches[controlTouch].position;
                }

                if (info.transform.localEulerAngles.z != 0)
                    info.transform.localEulerAngles =
                        new Vector3(info.transform.localEulerAngles.x, info.transform.localEulerAngles.y,
                            0); //锁定Z轴
            }
    }
}
