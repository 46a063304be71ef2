/*
 * Level exit. On Start it rolls against percent (0 to 99 against <); if the roll passes or can was
 * already set, it renames itself "Exit Level " plus show, otherwise it destroys itself. A Player
 * entering its trigger while can is set loads the build-index scene targetLevel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InOrOut : MonoBehaviour
{
    public int targetLevel;
    public int percent;
    public string show;

    public bool can;

    public InOrOut(int targetLevel)
    {
        this.targetLevel = targetLevel;
    }

    // Use this for initialization
    private void Start()
    {
        if (Random.Range(0, 100) < percent) can = true;

        if (can)
            name = "Exit Level " + show;
        else
            Destroy(gameObject);
    }

    // Update is called once per frame
    private void Update()
    {
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
            if (can)
                // 去往下一个LEVEL
                SceneManager.LoadScene(targetLevel);
    }
}
