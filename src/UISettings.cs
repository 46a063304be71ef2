using UnityEngine;

public class UISettings : MonoBehaviour
{
    public UnityEngine.UI.InputField sensitivity;
    public UnityEngine.UI.InputField levelSize;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Saving every frame applies edits immediately; float.Parse throws while a field is empty
        // or not a number.
        SaveSettings();
    }

    public void SaveSettings()
    {
        PlayerAttribute.defaultSensitivity = float.Parse(sensitivity.text);
        // Entered as a percentage: an input of 150 stores 1.5.
        LevelData.size = float.Parse(levelSize.text) / 100;
    }
}
