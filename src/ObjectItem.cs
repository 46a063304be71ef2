/*
 * Bag slot UI: Set shows an ObjectInfo's name and icon. Use, for id 0 only, adds 50 hp to the
 * PlayerInfo on this slot's root, removes the item from the bag list and destroys the slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectItem : MonoBehaviour
{
    public ObjectInfo info;   //格子中存储的物体信息
    public Text show;        //物体名称
    public Image icon;      //物体图标

    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }

    public void Set(ObjectInfo info)
    {
        this.info = info;
        show.text = info.objectName;
        icon.sprite = info.icon.sprite;
    }

    public void Use()
    {
        var player = transform.root.GetComponent<PlayerInfo>();
        if (info.id == 0)
        {
            player.attribute.hp += 50;
            player.bag.bag.Remove(info);
            Destroy(gameObject);
        }
    }
}
