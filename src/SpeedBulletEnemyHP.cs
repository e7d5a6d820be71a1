/*
 * Gives an enemy 50 health that drops by 10 on each collision with the Player-tagged object. It
 * shows the health on a slider, colours the text by the share left, and destroys the enemy at
 * zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpeedBulletEnemyHP : MonoBehaviour
{
    float HP;
    public int maxHP = 50;

     int damage = 10;

    public Slider speedBulletEnemyHP;

    public Text text;


    // Start is called before the first frame update
    void Start()
    {
        HP = maxHP;
    }

    // Update is called once per frame
    void Update()
    {
        speedBulletEnemyHP.value = HP;

        // With maxHP 50, 30 left gives 0.6, which is green. 20 gives 0.4, yellow, and 10 gives
        // 0.2, red. Five hits reach 0.
        float percent = HP / maxHP;

        if (percent > 0.5f)
        {
            text.color = Color.green;
        }
        else if (percent > 0.3f)
        {
            text.color = Color.yellow;
        }
        else
        {
            text.color = Color.red;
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
        }
    }

    void Dead()
    {
        Destroy(gameObject);
    }
}
