using System;
using Random = UnityEngine.Random;
using UnityEngine;

/// <summary>
/// 关卡设置
/// </summary>
public static class LevelData
{
    /// <summary>
    /// 创建关卡时，主体物体的尺寸单位(1.0/米)
    /// </summary>
    public static float size;
}
