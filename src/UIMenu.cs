using UnityEngine;
using UnityEngine.SceneManagement;

public class UIMenu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// id is a build index and must be in the build settings, or loading fails.
    /// </summary>
    public void LoadScene(int id)
    {
        SceneManager.LoadScene(id);
    }

    public void Exit()
    {
        // Has no effect in the editor.
        Application.Quit();
    }
}
