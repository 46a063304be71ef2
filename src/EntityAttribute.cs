/*
 * Holds an entity's hp and movement speed, both set by the constructor.
 */
using UnityEngine;

public class EntityAttribute
{
    public float hp;
    public float speed;

    public EntityAttribute(float hp, float speed)
    {
        this.hp = hp;
        this.speed = speed;
    }

    public void Init(EntityInfo info)
    {
    }

    public void Use(EntityInfo info)
    {
    }
}
