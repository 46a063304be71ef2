using UnityEngine;

public class CreateL4 : LevelCreate
{
    public GameObject main;

    // Use this for initialization
    private void Start()
    {
        SetMapSize(2, 35);
        // Stacks size copies upward 35 apart; with size 4 the top one sits at y = 105.
        for (var i = 0; i < size; i++)
        {
            selectObject = Instantiate(main);
            selectObject.transform.parent = GameObject.Find("Buildings").transform;
            selectObject.transform.position = new Vector3(0, i * distance, 0);
        }
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
