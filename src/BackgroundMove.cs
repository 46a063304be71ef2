using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Moves back and forth along x, reversing past ±1500; it starts out moving left because right
/// defaults to false.
/// </summary>
public class BackgroundMove : MonoBehaviour
{
    bool right;
    public float speed;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (right)
        {
            // Scaled by deltaTime so speed is in units per second, independent of frame rate.
            transform.Translate(Vector3.right * Time.deltaTime * speed);
            if (transform.position.x > 1500)
                right = false;
        }
        else
        {
            transform.Translate(Vector3.left * Time.deltaTime * speed);
            if (transform.position.x < -1500)
            {
                right = true;
            }
        }
    }
}
