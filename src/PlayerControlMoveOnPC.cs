/*
 * Keyboard movement: each call reads the vertical and horizontal axes and moves info.move along
 * the body's forward and right axes at moveSpeed. Left Shift makes this 1.5 times faster while
 * muscle is above 0. A downward pull and a jump step follow.
 */
using UnityEngine;

public class PlayerControlMoveOnPC
{
    private PlayerInfo info;
    private float h;
    private float v;
    private Vector3 position;

    public PlayerControlMoveOnPC(PlayerInfo info)
    {
        this.info = info;
    }

    public void Init()
    {
    }

    public void Use()
    {
        v = Input.GetAxis("Vertical");
        h = Input.GetAxis("Horizontal");
        //keyboard
        Debug.Log(v + " " + h);
        position = info.gameObject.transform.forward * v + info.gameObject.transform.right * h;
        if (info.attribute.muscle > 0)
        {
            if (Input.GetKey(KeyCode.LeftShift))
                info.move.Move(position * info.attribute.moveSpeed * Time.deltaTime * 1.5f);
            else
                info.move.Move(position * info.attribute.moveSpeed * Time.deltaTime);
        }
        else
        {
            info.move.Move(position * info.attribute.moveSpeed * Time.deltaTime);
        }

        info.move.SimpleMove(Vector3.down * 100 * Time.deltaTime);
        // A jump moves up at jumpSpeed per second for each frame Space is held while grounded.
        if (info.move.isGrounded && Input.GetKey(KeyCode.Space))
        {
            info.move.Move(info.gameObject.transform.up * info.attribute.jumpSpeed * Time.deltaTime);
            Debug.Log("Jump");
        }
    }
}
