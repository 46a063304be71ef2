/*
 * Destructible block: degree starts at 100 and each mouse click on its collider removes 10, so the
 * tenth click lets Update destroy it.
 */
using UnityEngine;

public class Building : MonoBehaviour
{
    public int degree; // 插入度

    private void Start()
    {
        degree = 100;
    }

    private void Update()
    {
        if (degree <= 0)
        {
            Destroy(gameObject);
        }
    }

    private void OnMouseDown()
    {
        degree -= 10;
    }
}
