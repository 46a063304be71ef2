/*
 * Loads the xrs prefab from Resources once, at static initialization; it is null if the asset is
 * missing.
 */
using UnityEngine;

public class ObjectData
{
    public static GameObject xrs = Resources.Load("Prefabs/Objects/O0") as GameObject;
}
