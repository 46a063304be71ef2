using UnityEngine;

public static class Function
{
    /// <summary>
    /// Half-open range: min counts, max does not; Between(5, 0, 5) is false.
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
        selector.name += " ( " + pos.x + ", " + pos.y + ", " + pos.z + ") [" + selector.tag + "," +
                         selector.layer + "]";
    }

    /// <summary>
    /// Destroy is deferred, so the children are still counted until the frame ends.
    /// </summary>
    public static GameObject RemoveAllChildren(GameObject game)
    {
        var children = game.transform.childCount;
        for (var i = 0; i < children; i++) Object.Destroy(game.transform.GetChild(i).gameObject);
        return game;
    }

    /// <summary>
    /// Clamps to -1..1; 3.2 becomes 1 and -0.4 stays -0.4.
    /// </summary>
    public static float In01(float value)
    {
        if (value > 1)
            return 1;
        if (value < -1)
            return -1;
        return value;
    }

    public static float In01(int value)
    {
        if (value > 1)
            return 1;
        if (value < -1)
            return -1;
        return value;
    }

    /// <summary>
    /// Index of the touch closest to position; 0 when there are no touches, so check touchCount
    /// first.
    /// </summary>
    public static int GetNearestTouch(Vector3 position)
    {
        if (Input.touchCount > 0)
        {
            var max = Vector3.Distance(Input.GetTouch(0).position, position);
            var r = 0;
            for (var i = 0; i < Input.touchCount; i++)
            {
                var temp = Vector3.Distance(Input.GetTouch(i).position, position);
                if (max > temp)
                {
                    max = temp;
                    r = i;
                }
            }

            return r;
        }

        return 0;
    }
}
