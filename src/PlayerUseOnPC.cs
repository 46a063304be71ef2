/*
 * Mouse pickup: each call casts a ray from the camera on the player's first child through the
 * cursor. Any hit object tagged Object goes to the bag via AddItem, with no button check.
 */
using UnityEngine;

public class PlayerUseOnPC
{
    private PlayerInfo info;

    public PlayerUseOnPC(PlayerInfo info)
    {
        this.info = info;
    }

    private Ray ray;
    private RaycastHit target;

    public void Init()
    {
        ray = new Ray();
    }

    public void Use()
    {
        //keyboard
        ray = info.gameObject.transform.GetChild(0).GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
        Debug.DrawRay(ray.origin, ray.direction, Color.red);
        if (Physics.Raycast(ray, out target, Mathf.Infinity))
            if (target.transform.tag == "Object")
            {
                info.bag.AddItem(target.transform.gameObject.GetComponent<ObjectInfo>());
            }
    }
}
