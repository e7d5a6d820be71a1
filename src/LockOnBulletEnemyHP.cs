/*
 * Gives an enemy 100 health that drops by 10 on each collision with the Player-tagged object. It
 * shows the health on a slider, colours the text by the share left, and destroys the enemy at
 * zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class LockOnBulletEnemyHP : MonoBehaviour
{
    float HP;
    public int maxHP = 100;
     int damage = 10;

    public Slider lockOnBulletBulletEnemyHP;

    public Text text;


    // Start is called before the first frame update
    void Start()
    {
        HP = maxHP;
    }

    // Update is called once per frame
    void Update()
    {
        lockOnBulletBulletEnemyHP.value = HP;

        // HP is a float, so fractions are kept. 40 of 100 gives 0.4, which is yellow; 30 gives
        // exactly 0.3, which is red.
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
            // Ten hits bring the default 100 to 0.
            HP -= damage;
        }
    }

    void Dead()
    {
        Destroy(gameObject);
    }
}
