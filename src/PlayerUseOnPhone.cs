/*
 * Touch pickup: while any finger is down, a ray runs from the camera on the player's first child
 * through the last touch in the list. Any hit object tagged Object is added to the bag.
 */
using UnityEngine;

public class PlayerUseOnPhone
{
    private PlayerInfo info;

    public PlayerUseOnPhone(PlayerInfo info)
    {
        this.info = info;
    }

    private Ray ray;
    private RaycastHit target;

    public void Init()
    {
    }

    public void Use()
    {
        //phone
        if (Input.touchCount > 0)
        {
            ray = info.gameObject.transform.GetChild(0).GetComponent<Camera>()
                .ScreenPointToRay(Input.touches[Input.touches.Length - 1].position);
            Debug.DrawRay(ray.origin, ray.direction, Color.red);
            if (Physics.Raycast(ray, out target, Mathf.Infinity))
                if (target.transform.tag == "Object")
                {
                    info.bag.AddItem(target.transform.gameObject.GetComponent<ObjectInfo>());
                }
        }
    }
}
