/*
 * Virtual-stick movement for touch screens: each call finds the touch nearest the stick knob. If
 * that touch is on the left half, the player moves by the finger's offset from the stick base, and
 * the knob is dragged to the finger within a 60-unit square. Running (info.isRun with info.isFull)
 * doubles the speed and drains muscle.
 */
using UnityEngine;

public class PlayerControlMoveOnPhone
{
    //点击
    public float r; //移动限制
    private int moveTouch = 0;
    private float x;

    private float y;
    private PlayerInfo info;

    public PlayerControlMoveOnPhone(PlayerInfo info)
    {
        this.info = info;
    }

    public void Init()
    {
    }

    public void Use()
    {
        if (Input.touchCount > 0)
        {
            // The knob follows the finger, so the nearest touch stays the same finger from frame
            // to frame.
            moveTouch = Function.GetNearestTouch(info.ui.move.transform.position);
            if (Input.GetTouch(moveTouch).position.x < Screen.width / 2)
            {
                // The offset is taken from the stick's base, so a finger held still keeps moving.
                x = Input.GetTouch(moveTouch).position.x - info.ui.move.transform.parent.position.x;
                y = Input.GetTouch(moveTouch).position.y - info.ui.move.transform.parent.position.y;
                //phone
                if (info.isRun && info.isFull)
                {
                    // A dead zone of 5 pixels; InMinusOneToOne turns the offset into -1..1, so any
                    // larger offset gives full speed.
                    if (Mathf.Abs(y) > 5)
                        info.move.Move(info.transform.forward * Function.InMinusOneToOne(y) * info.attribute.moveSpeed *
                                       Time.deltaTime * 2);
                    if (Mathf.Abs(x) > 5)
                        info.move.Move(info.transform.right * Function.InMinusOneToOne(x) * info.attribute.moveSpeed *
                                       Time.deltaTime * 2);
                    // The drain is 5 per second times state: 0.1 s at state 1 costs 0.5 muscle.
                    info.attribute.muscle -= Time.deltaTime * info.attribute.state * 5;
                }
                else
                {
                    if (Mathf.Abs(y) > 5)
                        info.move.Move(info.transform.forward * Function.InMinusOneToOne(y) * info.attribute.moveSpeed *
                                       Time.deltaTime);
                    if (Mathf.Abs(x) > 5)
                        info.move.Move(info.transform.right * Function.InMinusOneToOne(x) * info.attribute.moveSpeed *
                                       Time.deltaTime);
                }

                // The knob is first placed at the finger in screen space, then clamped in local
                // space, so a local offset of 100 becomes 60.
                info.ui.move.transform.position = Input.GetTouch(moveTouch).position;
                info.ui.move.transform.localPosition = new Vector2(
                    Mathf.Clamp(info.ui.move.transform.localPosition.x, -60, 60),
                    Mathf.Clamp(info.ui.move.transform.localPosition.y, -60, 60)); //限制

                if (Input.GetTouch(moveTouch).phase == TouchPhase.Canceled ||
                    Input.GetTouch(moveTouch).phase == TouchPhase.Ended) info.ui.move.transform.localPosition = Vector3.zero;
            }
            else
            {
                // Touches on the right half belong to the view control, so the knob is recentered.
                info.ui.move.transform.localPosition = Vector3.zero;
            }
        }
    }
}
