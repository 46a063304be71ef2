/*
 * Builds a straight row of copies of the main prefab along the world z axis under the Buildings
 * object, records the first and last copies as start and end, and attaches a border copy to each
 * of them. The borders depend on start and end, so they can only be placed after the loop has run.
 */
using UnityEngine;

namespace Level
{
    namespace L1
    {
        public class CreateL1 : LevelCreate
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
                SetMapSize(2, 700);
                // The loop runs 2 × size times: with size 2, i takes -2, -1, 0 and 1. If size is 0
                // or less it never runs, and start and end keep their inspector values.
                for (int i = -size; i < size; i++)
                {
                    selectObject = CreateBuilding(main);
                    // Negating i puts the first copy (i = -size) at the most positive z, size ×
                    // distance, and the last copy at -(size - 1) × distance.
                    selectObject.transform.position = new Vector3(0, 0, -i * distance);
                    Function.SetName(selectObject);
                    selectObject.transform.SetParent(GameObject.Find("Buildings").transform);
                    if (i == -size)
                        start = selectObject;
                    if (i == size - 1)
                        end = selectObject;
                }
                GameObject startBorder = CreateBuilding(border);
                GameObject endBorder = CreateBuilding(border);
                
                // Parenting before setting localPosition makes the ±0.5 offsets relative to the
                // start and end buildings rather than to the world origin.
                startBorder.transform.parent = start.transform;
                endBorder.transform.parent = end.transform;
                
                startBorder.transform.localPosition = new Vector3(0, 20, 0.5f);
                endBorder.transform.localPosition = new Vector3(0, 20, -0.5f);
            }

            GameObject CreateBuilding(GameObject selector)
            {
                return Instantiate(selector);
            }
        }
    }
}
