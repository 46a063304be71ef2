/*
 * Builds a row of copies of the main prefab along the world x axis as children of this object, and
 * records the first and last copies as start and end. It then hangs a thin, tall border slab on
 * each end building, which can only happen once the loop has set them.
 */
using UnityEngine;


namespace Level
{
    namespace L1
    {
        public class CreateL3 : LevelCreate
        {
            /// <summary>
            /// 主体
            /// </summary>
            public GameObject main;
            /// <summary>
            /// 边界
            /// </summary>
            public GameObject border;
            /// <summary>
            /// 起始
            /// </summary>
            public GameObject start;
            /// <summary>
            /// 结束
            /// </summary>
            public GameObject end;
            // Start is called before the first frame update
            void Start()
            {
                Function.RemoveAllChildren(GameObject.Find("Buildings"));
                SetMapSize(2, 420);
                // The loop runs 2 × size times: with size 2, i takes -2, -1, 0 and 1. If size is 0
                // or less it never runs, and start and end keep their inspector values.
                for (int i = -size; i < size; i++)
                {
                    selectObject = CreateBuilding(main);
                    // Because i is not negated, the first copy sits at the most negative x, -size
                    // × distance, and the last copy sits at (size - 1) × distance.
                    selectObject.transform.position = new Vector3(i * distance, 0, 0);
                    // SetParent keeps the world position set on the line above, so each copy moves
                    // under this object without shifting.
                    selectObject.transform.SetParent(transform);
                    Function.SetName(selectObject);
                    if (i == -size)
                        start = selectObject;
                    if (i == size - 1)
                        end = selectObject;
                }
                GameObject startBorder = CreateBuilding(border);
                GameObject endBorder = CreateBuilding(border);
                startBorder.transform.parent = start.transform;
                endBorder.transform.parent = end.transform;
                // These values are in each parent building's local space: the slabs are 0.01 thick
                // in x, 20 tall and 10 deep, raised 10 up, and set at -0.57 and 0.84 along x.
                startBorder.transform.localPosition = new Vector3(-0.57f, 10, 0);
                endBorder.transform.localPosition = new Vector3(0.84f, 10, 0);
                startBorder.transform.localScale = new Vector3(0.01f, 20, 10);
                endBorder.transform.localScale = new Vector3(0.01f, 20, 10);
            }

            GameObject CreateBuilding(GameObject selector)
            {
                return Instantiate(selector);
            }
        }
    }
}
