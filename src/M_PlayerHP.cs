/*
 * Runs the player's hit points from a full 1000, lowering them on tagged collisions and, while
 * touching field damage, per second. Update eases the shown value downward, colours the readout by
 * the remaining fraction, triggers game over at zero, and copies HP into Count.Instance.MPlayerHP
 * every frame so the next stage can start from it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class M_PlayerHP : MonoBehaviour
{
    private float HP;
    public Text HPText;
    private float maxHP = 1000;
    public GameObject GameOverCanvas;
    private float displayHP;
    private float damage = 10;
    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = 1;
        HP = maxHP;
        GameOverCanvas.SetActive(false);
        displayHP = HP;
    }

    // Update is called once per frame
    void Update()
    {
        if (displayHP != HP)
        {
            if (displayHP > HP)
            {
                displayHP = (int)Mathf.Lerp(displayHP, HP, 0.01f);
            }

        }

        HPText.text = "Player" + "   " + displayHP + "/" + maxHP;
        float nHP = displayHP / maxHP;

        // Thresholds on the shown fraction: above 0.5 is green, above 0.3 is yellow, otherwise
        // red; 400/1000 is yellow.
        if (nHP > 0.5f)
        {
            HPText.color = Color.green;
        }
        else if (nHP > 0.3f)
        {
            HPText.color = Color.yellow;
        }
        else
        {
            HPText.color = Color.red;
        }

        if (HP <= 0)
        {
            Dead();
        }
        // Written after the game-over check, so a zero or negative HP is carried over as well.
        Count.Instance.MPlayerHP = HP;
    }
    private void OnCollisionEnter(Collision collider)
    {
        if (collider.gameObject.tag == "EnemyBullet")
        {
            HP -= damage;
        }
        else if (collider.gameObject.tag == "Enemy")
        {
            HP -= damage * 3;
        }
        else if (collider.gameObject.tag == "AttackBullet")
        {
            HP -= damage * 2;
        }
        else if (collider.gameObject.tag == "MEnemy")
        {
            HP -= damage * 2;
        }
    }
    private void OnCollisionStay(Collision collider)
    {
        if (collider.gameObject.tag == "FieldDamage")
        {
            // Scaled by frame time, so contact costs 1 HP per second; it stops once time is frozen
            // at 0.
            HP -= damage / 10 * Time.deltaTime;
        }
    }
    private void Dead()
    {
        GameOver();
    }
    public void GameOver()
    {
        GameOverCanvas.SetActive(true);
        Cursor.visible = true;
        Time.timeScale = 0;
    }

}
