/*
 * Lays 50 parts in a row along x, 100 apart (x from 0 to 4900), and fits a border piece at each
 * end as a child of the end part.
 */
using UnityEngine;

public class CreateLEX : LevelCreate
{
    public GameObject part;
    public GameObject border;

    // Use this for initialization
    private void Start()
    {
        size = 50;
        distance = 100;
        for (var i = 0; i < size; i++)
        {
            selectObject = Instantiate(part, new Vector3(i * distance, 0, 0), Quaternion.identity);
            if (i == 0)
            {
                var firstBorder = Instantiate(border);
                firstBorder.transform.parent = selectObject.transform;
                firstBorder.transform.localPosition = new Vector3(-0.5f, 15, 0);
                // The start border loses its InOrOut, so only the far border keeps the
                // level-change trigger.
                Destroy(firstBorder.GetComponent<InOrOut>());
            }
        }

        // After the loop selectObject still holds the last part, which the far border is parented
        // to.
        var lastBorder = Instantiate(border);
        lastBorder.transform.parent = selectObject.transform;
        lastBorder.transform.localPosition = new Vector3(0.5f, 15, 0);
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
