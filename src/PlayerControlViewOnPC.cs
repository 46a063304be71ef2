/*
 * Mouse-drag look: pressing the left button records the cursor. Each held frame turns the body by
 * the movement since the last frame, yaw by x and pitch by -y, both scaled by sensitivity and
 * frame time. Roll is then forced back to 0.
 */
using UnityEngine;

public class PlayerControlViewOnPC
{
    private PlayerInfo info;
    private Vector2 startPosition;
    private Vector2 finalPosition;
    private float x, y;

    public PlayerControlViewOnPC(PlayerInfo info)
    {
        this.info = info;
    }

    public void Init()
    {
    }

    public void Use()
    {
        if (Input.GetMouseButtonDown(0)) startPosition = Input.mousePosition;
        else if (Input.GetMouseButton(0))
        {
            finalPosition = Input.mousePosition;
            x = finalPosition.x - startPosition.x;
            y = finalPosition.y - startPosition.y;
            // The step is clamped so that the total pitch stays within the head angles.
            var pitch = Mathf.DeltaAngle(0, info.transform.localEulerAngles.x);
            info.gameObject.transform.Rotate(
                Mathf.Clamp(-y * info.attribute.sensitivity * Time.deltaTime, -info.attribute.minHeadAngle - pitch,
                    info.attribute.maxHeadAngle - pitch),
                x * info.attribute.sensitivity * Time.deltaTime, 0);
            startPosition = Input.mousePosition;
        }

        if (info.transform.localEulerAngles.z != 0)
            info.transform.localEulerAngles =
                new Vector3(info.transform.localEulerAngles.x, info.transform.localEulerAngles.y,
                    0); //锁定Z轴
    }
}
