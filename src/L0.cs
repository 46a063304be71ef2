using UnityEngine;

public class L0 : MonoBehaviour
{
    /// <summary>
    /// Static fields, so values persist across scene loads.
    /// </summary>
    public static int width;
    public static int height;
    public static int entityCount;

    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
