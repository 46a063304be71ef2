/*
 * Player inventory. AddItem stores an ObjectInfo in bag, then makes a slot from info.ui.item under
 * the bag Image taken in Init. It fills the slot through ObjectItem.Set and destroys the picked-up
 * world object, so Init must run before AddItem.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class PlayerBag
{
    private PlayerInfo info;
    private Image ui;
    public List<ObjectInfo> bag = new List<ObjectInfo>();

    public PlayerBag(PlayerInfo info)
    {
        this.info = info;
    }

    public void Init()
    {
        ui = info.ui.bag;
    }

    public void Use()
    {
        SetUI();
    }

    private void SetUI()
    {
    }

    public void AddItem(ObjectInfo info)
    {
        bag.Add(info);
        var gameObject = Object.Instantiate(this.info.ui.item);
        gameObject.transform.parent = ui.transform;
        gameObject.GetComponent<ObjectItem>().Set(info);
        Object.Destroy(info.transform.gameObject);
    }

    public int? GetItemIndex(int id)
    {
        // Returns the first matching index or null: ids [3, 0, 0] with id 0 give 1.
        var ok = false;
        var index = 0;
        for (; index < bag.Count; index++)
            if (bag[index].id == id)
            {
                ok = true;
                break;
            }
        if (!ok)
            return null;
        return index;
    }
}
