/*
 * Caps the children under this object at count: each Update destroys the lowest-index extras, so
 * 12 children with count 10 lose the first two.
 */
using UnityEngine;

public class EntityControl : MonoBehaviour
{
    public int count;

    public int
        moreEntitys;

    private void Start()
    {
    }

    private void Update()
    {
        if (transform.childCount > count)
        {
            moreEntitys = transform.childCount - count;
            for (var i = 0; i < moreEntitys; i++) Destroy(transform.GetChild(i).gameObject);
        }
    }
}
