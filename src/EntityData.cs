/*
 * Static holder for one shared smiler GameObject reference.
 */
using UnityEngine;

public class EntityData
{
    public static GameObject smiler;
}
