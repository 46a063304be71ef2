/*
 * Chasing and wandering for an entity, run each frame by EntityInfo. Colliders within viewRadius
 * go into info.see, and any tagged Player turns the entity toward it and moves it forward at
 * attribute speed. Otherwise the entity takes a random step along its forward or right axis.
 */
using UnityEngine;

public class EntityMove
{
    public void Init(EntityInfo info)
    {
    }

    public void Use(EntityInfo info)
    {
        info.see = Physics.OverlapSphere(info.transform.position, info.viewRadius);
        if (info.see.Length != 0)
        {
            for (var i = 0; i < info.see.Length; i++)
                if (info.see[i].gameObject.tag == "Player")
                {
                    // The flag lives only within this call: it skips the wander below and is then
                    // cleared, so each frame checks afresh. The entity moves once per Player
                    // collider found.
                    info.seePlayer = true;
                    info.transform.LookAt(info.see[i].gameObject.transform.position);
                    info.moveControl.Move(info.transform.forward * info.attribute.speed * Time.deltaTime);
                }

            if (!info.seePlayer)
            {
                switch (Random.Range(0, 2))
                {
                    case 0:
                        info.moveControl.Move(info.transform.forward * info.attribute.speed * Time.deltaTime *
                                              Random.Range(-1, 1));
                        break;
                    case 1:
                        info.moveControl.Move(info.transform.right * info.attribute.speed * Time.deltaTime *
                                              Random.Range(-1, 1));
                        break;
                }
            }
            else
            {
                info.seePlayer = false;
            }
        }
    }
}
