using UnityEngine;

/// <summary>
/// Keeps this object's world rotation at identity every frame, whatever its parent's rotation.
/// </summary>
public class UI : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        gameObject.transform.rotation = Quaternion.identity;
    }
}
