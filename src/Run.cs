using UnityEngine;
using UnityEngine.UI;


public class Run : MonoBehaviour
{
    PlayerInfo info;
    // Start is called before the first frame update
    void Start()
    {
        // Expects PlayerInfo on the root of this object's hierarchy.
        info = gameObject.transform.root.gameObject.GetComponent<PlayerInfo>();
    }

    public void OnClick()
    {
        // Toggles between walking and running on every click.
        info.isRun = !info.isRun;
    }
}
