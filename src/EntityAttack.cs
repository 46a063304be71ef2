/*
 * Damage step of an entity: each call gathers colliders within attackRadius into info.hit. It
 * takes 10 hp per second from the PlayerInfo of each collider tagged Player, once per such
 * collider.
 */
using UnityEngine;

public class EntityAttack
{
    public void Init(EntityInfo info)
    {
    }

    public void Use(EntityInfo info)
    {
        info.hit = Physics.OverlapSphere(info.transform.position, info.attackRadius);
        if (info.hit.Length != 0)
        {
            for (var i = 0; i < info.hit.Length; i++)
                if (info.hit[i].gameObject.tag == "Player")
                    info.hit[i].gameObject.GetComponent<PlayerInfo>().attribute.hp -= 10 * Time.deltaTime;
        }
    }

    public void TriggerEnter()
    {
    }
}
