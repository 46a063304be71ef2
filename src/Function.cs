/*
 * Static helpers used by the level builders and phone controls: naming and clearing spawned
 * objects, range and clamp tests, and picking which touch drives the on-screen stick.
 */
using UnityEngine;

public static class Function
{
    /// <summary>
    /// Half-open test, true for min &lt;= number &lt; max, so Between(5, 0, 5) is false.
    /// </summary>
    public static bool Between(int number, int min, int max)
    {
        if (number < max)
        {
            if (number >= min)
                return true;
            return false;
        }

        return false;
    }

    public static void SetName(GameObject selector)
    {
        var pos = selector.transform.position;
        // Appends position, tag and layer to the current name, so a second call adds a second
        // suffix.
        selector.name += " ( " + pos.x + ", " + pos.y + ", " + pos.z + ") [" + selector.tag + "," +
                         selector.layer + "]";
    }

    public static GameObject RemoveAllChildren(GameObject parent)
    {
        var children = parent.transform.childCount;
        // The count is read once, and Destroy waits for frame end, so child indexes do not shift
        // inside the loop.
        for (var i = 0; i < children; i++) Object.Destroy(parent.transform.GetChild(i).gameObject);
        return parent;
    }

    public static float InMinusOneToOne(float value)
    {
        if (value > 1)
            return 1;
        if (value < -1)
            return -1;
        return value;
    }

    /// <summary>
    /// An int can only come back as -1, 0 or 1 here: 37 gives 1.
    /// </summary>
    public static float InMinusOneToOne(int value)
    {
        if (value > 1)
            return 1;
        if (value < -1)
            return -1;
        return value;
    }

    public static int GetNearestTouch(Vector3 position)
    {
        if (Input.touchCount > 0)
        {
            var nearest = Vector3.Distance(Input.GetTouch(0).position, position);
            var index = 0;
            for (var i = 0; i < Input.touchCount; i++)
            {
                var distance = Vector3.Distance(Input.GetTouch(i).position, position);
                // The strict test keeps the lower index on ties; with no touches, 0 is returned,
                // the same as for the first touch.
                if (nearest > distance)
                {
                    nearest = distance;
                    index = i;
                }
            }

            return index;
        }

        return 0;
    }
}
