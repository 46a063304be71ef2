/*
 * Gathers a player's parts and drives them each frame. Awake builds the move, view, use, attribute
 * and bag helpers, handing each this PlayerInfo, and Start initialises them. Update then runs
 * either the PC or the phone handlers, chosen by isPhone, and after them the UI and attributes. A
 * static lookup finds the PlayerInfo on the Player-tagged object nearest a point. PlayerUI, filled
 * in from the inspector, turns its canvas toward a camera and shows a weekday with the elapsed
 * play time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayerInfo : MonoBehaviour
{
    /// <summary>
    /// 玩家游戏对象
    /// </summary>
    public GameObject player;
    /// <summary>
    /// 玩家
    /// </summary>
    [Header("玩家控制器")]
    public CharacterController move;
    /// <summary>
    /// UI组件
    /// </summary>
    [Header("属性")]
    public PlayerUI ui;
    /// <summary>
    /// 能力
    /// </summary>
    public PlayerAttribute attribute;

    public PlayerBag bag;
    /// <summary>
    /// 手机的交互鼠标
    /// </summary>
    public PlayerUseOnPhone useOnPhone;
    /// <summary>
    /// 手机的移动鼠标
    /// </summary>
    public PlayerControlMoveOnPhone moveOnPhone;
    /// <summary>
    /// 手机的视角鼠标
    /// </summary>
    public PlayerControlViewOnPhone viewOnPhone;
    /// <summary>
    /// Pc的交互鼠标
    /// </summary>
    public PlayerUseOnPC useOnPC;
    /// <summary>
    /// Pc的移动鼠标
    /// </summary>
    public PlayerControlMoveOnPC moveOnPC;
    /// <summary>
    /// Pc的视角鼠标
    /// </summary>
    public PlayerControlViewOnPC viewOnPC;

    List<GameObject> children;

    /// <summary>
    /// 是不是满血
    /// </summary>
    public bool isFull;
    /// <summary>
    /// 是不是移动
    /// </summary>
    public bool isMove;
    /// <summary>
    /// 是不是奔跑
    /// </summary>
    public bool isRun;
    /// <summary>
    /// Nothing in this class sets this field. Update reads it every frame, so any change takes
    /// effect on the next frame.
    /// </summary>
    public bool isPhone;
    
    private void Awake()
    {
        // Each helper built here replaces whatever its public field held from the inspector.
        // Building them in Awake means they all exist before any Start call. The ui field is not
        // built here and must come from the inspector.
        useOnPhone = new PlayerUseOnPhone(this);
        
        moveOnPC = new PlayerControlMoveOnPC(this);
        viewOnPC = new PlayerControlViewOnPC(this);
        useOnPC = new PlayerUseOnPC(this);

        moveOnPhone = new PlayerControlMoveOnPhone(this);
        viewOnPhone = new PlayerControlViewOnPhone(this);
        
        attribute = new PlayerAttribute(this);
        // The value is copied once, so this player starts with whatever the settings screen last
        // parsed into defaultSensitivity.
        attribute.sensitivity = PlayerAttribute.defaultSensitivity;
        bag = new PlayerBag(this);
        
        children = new List<GameObject>();
        // The tag lets GetNearestPlayer find this object through FindGameObjectsWithTag.
        gameObject.tag = "Player";
    }
    void Start()
    {
        moveOnPC.Init();
        viewOnPC.Init();
        useOnPC.Init();
        moveOnPhone.Init();
        viewOnPhone.Init();
        attribute.Init();
        ui.Init();
        bag.Init();
        
        // The Transform found first is this object's own transform, and iterating a Transform
        // visits only its direct children, so deeper descendants are not added.
        foreach(Transform child in GetComponentInChildren<Transform>())
            children.Add(child.gameObject);
    }
    
    // Update is called once per frame
    void Update()
    {
        if (!isPhone)
        {
            moveOnPC.Use();
            viewOnPC.Use();
            useOnPC.Use();
        }
        else
        {
            moveOnPhone.Use();
            viewOnPhone.Use();
            useOnPhone.Use();
        }
        ui.Use();
        attribute.Use();
    }
    
    private void FixedUpdate()
    {
    }
    
    /// <summary>
    /// 找到最近的玩家信息
    /// </summary>
    public static PlayerInfo GetNearestPlayer(Vector3 position)
    {
        float nearest;
        float distance;
        int index = 0;
        
        GameObject[] objects = GameObject.FindGameObjectsWithTag("Player");
        // At least one active object must carry the Player tag, or objects[0] throws. The strict <
        // keeps the earliest object on ties: with distances 5, 3 and 3, index ends at 1.
        nearest = Vector3.Distance(objects[0].transform.position, position);
        for (int i = 0; i < objects.Length; i++)
        {
            distance = Vector3.Distance(objects[i].transform.position, position);
            if (distance < nearest)
            {
                nearest = distance;
                index = i;
            }
        }
        
        return objects[index].GetComponent<PlayerInfo>();
    }
}

/// <summary>
/// Serializable lets Unity store and edit these fields as a nested block on PlayerInfo, which is
/// where ui gets its references.
/// </summary>
[Serializable]
/// <summary>
/// 玩家UI信息
/// </summary>
public class PlayerUI
{
    PlayerInfo info;
    /// <summary>
    /// 显示玩家的物体
    /// </summary>
    public GameObject item;
    /// <summary>
    /// 界面画布
    /// </summary>
    public Canvas ui;
    /// <summary>
    /// 面向的摄像机
    /// </summary>
    public Camera camera;
    /// <summary>
    /// 玩家名字
    /// </summary>
    public UnityEngine.UI.Text name;
    /// <summary>
    /// 显示时间
    /// </summary>
    public UnityEngine.UI.Text time;
    /// <summary>
    /// 血量
    /// </summary>
    public UnityEngine.UI.Image hp;
    /// <summary>
    /// 力量
    /// </summary>
    public UnityEngine.UI.Image muscle;
    /// <summary>
    /// 行动力
    /// </summary>
    public UnityEngine.UI.Image move;
    /// <summary>
    /// 背包容量
    /// </summary>
    public UnityEngine.UI.Image bag;
    /// <summary>
    /// 切换走跑模式
    /// </summary>
    public UnityEngine.UI.Button run;
    private string week;
    private int hour;
    private int minute;
    private int second;
    /// <summary>
    /// 初始化物体（备用）
    /// </summary>
    public void Init()
    {
        
    }
    /// <summary>
    /// 使用物体，每帧都会使用
    /// </summary>
    public void Use()
    {
        ui.transform.LookAt(camera.transform);

        // DayOfWeek.ToString returns the English day name, so exactly one of the seven cases
        // matches.
        switch (DateTime.Now.DayOfWeek.ToString())
        {
            case "Monday":
                week = "Mon.";
                break;
            case "Tuesday":
                week = "Tues.";
                break;
            case "Wednesday":
                week = "Wed.";
                break;
            case "Thursday":
                week = "Thur.";
                break;
            case "Friday":
                week = "Fri.";
                break;
            case "Saturday":
                week = "Sat.";
                break;
            case "Sunday":
                week = "Sun.";
                break;
        }
        // Time.time counts seconds since play started and is cast before dividing. For 3725.4 s,
        // hour is 1, minute is (int)125.4 / 60 = 2 and second is 3725 % 60 = 5, which gives
        // "Mon.1:2 5" with no zero padding.
        hour = (int)Time.time / 3600;
        minute = (int)(Time.time - hour * 3600) / 60;
        second =  (int)Time.time % 60;
        time.text = week + hour + ":" + minute + " " + second;
    }
}
