using UnityEngine;

public class EntityGenerate : MonoBehaviour
{
    public GameObject smiler;
    public int percent;

    // Use this for initialization
    private void Start()
    {
        percent = Mathf.Clamp(percent, 0, 100);
        // Range gives 0 to 99 and the test is <, so percent 30 spawns 30 times in 100.
        if (Random.Range(0, 100) < percent) Generate();
    }

    // Update is called once per frame
    private void Update()
    {
    }

    private void Generate()
    {
        var entity = Instantiate(smiler);
        // Needs an object named Entitys in the scene; the spawner removes itself after one spawn.
        entity.transform.parent = GameObject.Find("Entitys").transform;
        Destroy(gameObject);
        Debug.Log("Generate");
    }
}
