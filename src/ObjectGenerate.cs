using UnityEngine;

public class ObjectGenerate : MonoBehaviour
{
    public GameObject smiler;
    public int percent;

    // Use this for initialization
    public void Start()
    {
        percent = Mathf.Clamp(percent, 0, 100);
        // Range gives 0 to 99 with <, so percent 0 never spawns.
        if (Random.Range(0, 100) < percent) Generate();
    }

    // Update is called once per frame
    public void Update()
    {
    }

    public void Generate()
    {
        var item = Instantiate(smiler);
        item.transform.parent = GameObject.Find("Objects").transform;
        item.transform.position = transform.position;
        // Needs an Objects root; the item takes the spawner's place and the spawner is removed.
        Destroy(gameObject);
        Debug.Log("Generate");
    }
}
