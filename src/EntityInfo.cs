/*
 * Entity hub component. Awake builds the attribute, move and attack parts and takes the
 * CharacterController on the same object. Start runs each part's Init, and Update runs attribute,
 * move, then attack. Each part reads and writes fields here, such as see, seePlayer and hit.
 */
using UnityEngine;
using UnityEngine.UI;

public class EntityInfo : MonoBehaviour
{
    public Collider[] see;
    public Collider[] hit;
    public bool seePlayer;

    /// <summary>
    /// Replaced in Awake by the component found on this object.
    /// </summary>
    public CharacterController moveControl = new CharacterController();
    public float viewRadius = 5000;
    public float attackRadius = 500;


    public EntityAttribute attribute;

    //人物移动组件
    public EntityMove move;

    //攻击
    public EntityAttack attack;

    private void Awake()
    {
        moveControl = gameObject.GetComponent<CharacterController>();
        attribute = new EntityAttribute(100, 20);
        move = new EntityMove();
        attack = new EntityAttack();
    }

    private void Start()
    {
        attribute.Init(this);
        move.Init(this);
        attack.Init(this);
    }

    private void Update()
    {
        attribute.Use(this);
        move.Use(this);
        attack.Use(this);
    }

    private void OnDrawGizmos()
    {
        Gizmos.DrawWireSphere(transform.position, viewRadius);
        Gizmos.DrawWireSphere(transform.position, attackRadius);
    }
}
