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
        // Saving every frame applies edits immediately; a field that is empty or not a number
        // keeps its last value.
        SaveSettings();
    }

    public void SaveSettings()
    {
        if (float.TryParse(sensitivity.text, out var value))
            PlayerAttribute.defaultSensitivity = value;
        // Entered as a percentage: an input of 150 stores 1.5.
        if (float.TryParse(levelSize.text, out value))
            LevelData.size = value / 100;
    }
}
