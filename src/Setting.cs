using UnityEngine;

/// <summary>
/// 玩家设定
/// </summary>
public static class Setting
{
    /// <summary>
    /// 玩家鼠标灵敏度
    /// </summary>
    public static float playerSensitivity;
}
