/*
 * Player stats updated each frame by Use: hp, san and muscle are clamped to 0..100, the HP and
 * Muscle sliders refresh, muscle regenerates or drains with input, and death is checked.
 * info.isFull shows whether any muscle is left. Death reloads scene 0, destroys this player and
 * spawns info.player at (0, 15, 0).
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[System.Serializable]
public class PlayerAttribute
{
    public static float defaultSensitivity;
    private PlayerInfo info;
    public float hp = 100;
    public float san = 100;
    public float muscle = 100;
    public bool died;
    public float moveSpeed = 50;
    public float jumpSpeed = 20;
    public float sensitivity = 25;
    public float gravity = 10;
    public float minHeadAngle = 50;
    public float maxHeadAngle = 50;
    public float state;

    public PlayerAttribute(PlayerInfo info)
    {
        this.info = info;
        hp = 100;
        san = 100;
        muscle = 100;
        state = 1;
    }

    /// <summary>
    /// Rates are per second, scaled by state: hp 10 at state 1 over 0.5 s lowers hp by 5. Hit below
    /// raises both values the same way.
    /// </summary>
    public void Recover(float hp, float muscle)
    {
        this.hp -= hp * Time.deltaTime * state;
        this.muscle -= muscle * Time.deltaTime * state;
    }

    public void Hit(float hp, float muscle)
    {
        this.hp += hp * Time.deltaTime * state;
        this.muscle += muscle * Time.deltaTime * state;
    }

    public void Init()
    {
        hp = 100;
        san = 100;
        muscle = 100;
    }

    public void Use()
    {
        // Clamping comes before SetUI, so the sliders show values within 0..100.
        hp = Mathf.Clamp(hp, 0, 100);
        san = Mathf.Clamp(san, 0, 100);
        muscle = Mathf.Clamp(muscle, 0, 100);
        SetUI();
        if (IsDied()) Debug.Log(info.gameObject.name + " is died");
        if (muscle > 0)
            info.isFull = true;
        else
            info.isFull = false;
    }

    private bool IsDied()
    {
        if (hp <= 0 || san <= 0)
        {
            Died(info);
            return true;
        }

        return false;
    }

    private void SetUI()
    {
        GameObject.Find("HP").GetComponent<Slider>().value = info.attribute.hp;
        GameObject.Find("Muscle").GetComponent<Slider>().value = info.attribute.muscle;
        // This runs after the clamp, so muscle can sit just past 0 or 100 until the next Use.
        // Standing idle adds state per second, while holding Shift during movement drains the same
        // amount.
        if (Input.GetAxis("Vertical") == 0 && Input.GetAxis("Horizontal") == 0)
            info.attribute.muscle += Time.deltaTime * info.attribute.state;
        else if (Input.GetKey(KeyCode.LeftShift))
            info.attribute.muscle -= Time.deltaTime * info.attribute.state;
    }

    private void Died(PlayerInfo info)
    {
        SceneManager.LoadScene(0);
        UnityEngine.Object.Destroy(info.gameObject);
        UnityEngine.Object.Instantiate(info.player).transform.position = new Vector3(0, 15, 0);
    }
}
