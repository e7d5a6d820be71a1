/*
 * Holds boss health, reduced by 10 on each collision with the Player-tagged object. Each frame it
 * shows the health on a slider and colours the text by the share left. At zero it opens the clear
 * canvas, shows the cursor and stops time.
 */
using UnityEngine;
using UnityEngine.UI;

public class BossHP : MonoBehaviour
{
    float HP;
    public int maxHP = 50;
     int damage = 10;

    public Slider bossEnemyHp;
    public Text BossText;
    public GameObject GameClearCanvas;

    // Start is called before the first frame update
    void Start()
    {
        HP = maxHP;
        GameClearCanvas.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        bossEnemyHp.value = HP;

       // HP is a float, so this divides in floating point. With maxHP 50, 20 left gives 0.4, which
       // is yellow, and 15 gives exactly 0.3, which is red.
       float percent = HP / maxHP;

            if(percent > 0.5f)
            {
                BossText.color = Color.green;
            }
            else if(percent > 0.3f)
            {
                BossText.color = Color.yellow;
            }
            else
            {
                BossText.color = Color.red;
            }

        if (HP <= 0)
        {
            Dead();
        }
    }

    void OnCollisionEnter(Collision collider)
    {
        if (collider.gameObject.tag == "Player")
        {
            HP -= damage;
            // The clamp keeps HP within 0 to maxHP, so the slider and the ratio stay in range.
            HP = Mathf.Clamp(HP, 0, maxHP);
        }
    }

    void Dead()
    {
        Clear();
        
    }

    public void Clear()
    {
        Cursor.visible = true;
        GameClearCanvas.SetActive(true);
        Time.timeScale = 0;
    }
}
