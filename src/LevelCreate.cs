using UnityEngine;

public class LevelCreate : MonoBehaviour
{
    public int size;
    public int distance;
    public GameObject selectObject;

    public void SetMapSize(int defaultSize, int distance)
    {
        // The product is cut, not the fraction: 1.5 with default 5 gives 7.
        size = (int)(LevelData.size * defaultSize);
        this.distance = distance;
    }

    public void SetParent(GameObject child)
    {
        child.transform.SetParent(GameObject.Find("Buildings").transform);
    }
}
