/*
 * Keeps the last boss's health in a static field, set to maxHP in Start, and lowers it by 10 on
 * each hit from the player or a player bullet. Each frame it sets three sliders, colours the text
 * by the share left, and copies the value to Count for other scripts to read.
 */
using UnityEngine;
using UnityEngine.UI;

public class LastBossHP : MonoBehaviour
{
    public static float CHP = 4500;
    public float maxHP = 3000;

    public Text BossHPText;

    public Slider HPBar;
    public Slider HPBar1;
    public Slider HPbar2;

    // Start is called before the first frame update
    void Start()
    {
        CHP = maxHP;
    }

    // Update is called once per frame
    void Update()
    {
        HPBar.value = CHP;
        HPBar1.value = CHP;
        HPbar2.value = CHP;

        float per = CHP / maxHP;

        if (per > 0.5f)
        {
            BossHPText.color = Color.green;
        }
        else if (per > 0.3f)
        {
            BossHPText.color = Color.yellow;
        }
        else
        {
            BossHPText.color = Color.red;
        }

        // The copy comes before the zero check, so Count receives the final value in the frame the
        // boss is destroyed.
        Count.Instance.CHP = CHP;

        if (CHP <= 0)
        {
            Destroy(gameObject);
        }
    }

    void OnCollisionEnter(Collision collider)
    {
        if (collider.gameObject.tag == "Player" || collider.gameObject.tag == "PlayerBullet")
        {
            // CHP is not clamped and can fall below 0. Every reader checks for a value of 0 or
            // less, so a negative value still counts as defeat.
            CHP -= 10;
        }
    }
}
