/*
 * Builds a random square grid of wall and air blocks under the Buildings object, with border
 * pieces on edge cells. Start clears old Buildings children, sizes the map through SetMapSize and
 * walks each cell. CreateBuilding places, turns and parents one block. ToBorder drops one border
 * copy at the block's position and another at its negation.
 */
using UnityEngine;

public class CreateL0 : LevelCreate
{
    public GameObject air; // 空气方块
    public GameObject wall; // 墙壁
    public GameObject manilaRoom; // 牛皮纸板房间
    public GameObject border; // 关卡界限
    public int airPercent;
    public int wallPercent;
    public int manilaRoomPercent;

    // Use this for initialization
    private void Start()
    {
        // 清除原来建成的建筑
        Function.RemoveAllChildren(GameObject.Find("Buildings"));
        SetMapSize(5, 100);
        // Both loops count down from size and stop before -size, so the edge test only matches the
        // +size row and column, and ToBorder's mirrored copy covers the -size side. With size 5
        // and distance 100, cell x=5 gives borders at x=500 and x=-500.
        for (var indexX = size; indexX > -size; indexX--)
        for (var indexZ = size; indexZ > -size; indexZ--)
        {
            // Integer Range excludes 3, so 0 or 1 (two chances in three) gives a wall and 2 gives
            // air.
            var index = Random.Range(0, 3);
            if (index == 0 || index == 1)
            {
                var building = CreateBuilding(wall, indexX, indexZ);
                if (size == Mathf.Abs(indexX))
                {
                    ToBorder(building);
                    // An edge wall gives way to the border; Destroy is deferred to frame end, so
                    // SetName below still renames it.
                    Destroy(building);
                }
                else if (size == Mathf.Abs(indexZ))
                {
                    ToBorder(building);
                    Destroy(building);
                }

                Function.SetName(building);
            }

            if (index == 2)
            {
                var building = CreateBuilding(air, indexX, indexZ);
                if (size == Mathf.Abs(indexX))
                    ToBorder(building);
                else if (size == Mathf.Abs(indexZ)) ToBorder(building);
                Function.SetName(building);
            }
        }
    }

    // Update is called once per frame
    private void Update()
    {
    }

    private GameObject CreateBuilding(GameObject selector, int x, int z)
    {
        selectObject = Instantiate(selector);
        selectObject.transform.position = new Vector3(x * distance, 0, z * distance);
        // Yaw is a random multiple of 90: 0, 90 or 180.
        selectObject.transform.rotation = Quaternion.Euler(new Vector3(selectObject.transform.rotation.x,
            Random.Range(0, 3) * 90,
            selectObject.transform.rotation.z));
        SetParent(selectObject);
        return selectObject;
    }

    private void ToBorder(GameObject building)
    {
        // 生成界限
        var front = Instantiate(border);
        front.transform.position = building.transform.position;
        // 生成符号界限
        var behind = Instantiate(border);
        behind.transform.position = -building.transform.position;
        // 命名
        Function.SetName(front);
        Function.SetName(behind);
    }
}
