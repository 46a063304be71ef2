/*
 * Static globals shared across scripts: a frame rate from the last frame's delta (0.02 s reads as
 * 50), and a scene search for every object tagged Player.
 */
using UnityEngine;

public static class All
{
    public static float gravity = 1;
    public static int loadBlockDistance = 5;
    public static bool IsPhone = true;

    #region 计算模块

    public static float fps
    {
        // 计算FPS
        get { return 1.0f / Time.deltaTime; }
    }

    #endregion

    #region 函数模块

    public static GameObject[] players
    {
        // 获取玩家列表
        get { return GameObject.FindGameObjectsWithTag("Player"); }
    }

    #endregion

}
