/*
 * Fills a square grid with pipeline pieces parented to this generator, after clearing the
 * Buildings object's children. Edge cells are replaced by a border piece plus its mirror across
 * the origin.
 */
using UnityEngine;

public class CreateL2 : LevelCreate
{
    public GameObject pipelines;
    public GameObject border;

    // Use this for initialization
    private void Start()
    {
        Function.RemoveAllChildren(GameObject.Find("Buildings"));
        SetMapSize(2, 950);
        // Loops run from -size up to size-1, so the edge test only matches the -size row and
        // column, and the negated copy covers +size. For example, with size 2 and distance 950,
        // cell -2 gives borders at -1900 and 1900.
        for (var indexX = -size; indexX < size; indexX++)
        for (var indexZ = -size; indexZ < size; indexZ++)
        {
            selectObject = Instantiate(pipelines);
            selectObject.transform.position = new Vector3(indexX * distance, 0, indexZ * distance);
            selectObject.transform.parent = transform;
            if (size == Mathf.Abs(indexX) || size == Mathf.Abs(indexZ))
            {
                Debug.Log(indexX + " " + indexZ);
                var front = Instantiate(border);
                front.transform.position = selectObject.transform.position;
                front.transform.parent = transform;
                var behind = Instantiate(border);
                behind.transform.position = -selectObject.transform.position;
                behind.transform.parent = transform;
                Destroy(selectObject);
            }
            else
            {
                Debug.Log(indexX + " " + indexZ);
            }
        }
    }

    // Update is called once per frame
    private void Update()
    {
    }

    private void CreateBuilding(GameObject selector)
    {
    }
}
