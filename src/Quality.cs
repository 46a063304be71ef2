using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 关卡游戏质量
/// </summary>
public static class Quality
{
    /// <summary>
    /// 关卡上所有的灯光
    /// </summary>
    public static List<Light> lights;
}
