/*
 * Unity component that stores an object's numeric id, name and UI icon as public serialized
 * fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectInfo : MonoBehaviour
{
    public int id;
    public string objectName;
    /// <summary>
    /// A UnityEngine.UI Image component reference, not a Sprite asset.
    /// </summary>
    public Image icon; 

    public void Awake()
    {
        
    }

    
    public void Start()
    {
        
    }

    // Update is called once per frame
    public void Update()
    {
        
    }
}
