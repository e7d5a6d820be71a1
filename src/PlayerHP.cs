/*
 * Keeps the player's HP, starting at the public maxHP, and lowers it by multiples of damage on
 * tagged collisions and continuously on field damage. Update eases the shown value toward HP and
 * picks a readout colour from the shown fraction. While HP is zero or below, it keeps calling the
 * game-over routine, which shows its canvas, reveals the cursor and sets time scale to 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

//プレイヤーのHPを管理する
public class PlayerHP : MonoBehaviour
{
    private float HP;
    public Text HPText;
    public int maxHP = 100;
    public GameObject GameOverCanvas;
    private float displayHP;
    public int damage = 10;

    // Start is called before the first frame update
    void Start()
    {
       Time.timeScale = 1;
        GameOverCanvas.SetActive(false);
        HP = maxHP;
        displayHP = HP;
    }

    // Update is called once per frame
    void Update()
    {
        if (displayHP != HP)
        {
            // Unlike M_PlayerHP and C_PlayerHP this eases either way, with 1% of the gap per frame
            // and truncated to an int.
            displayHP = (int)Mathf.Lerp(displayHP, HP, 0.01f);
        }

        HPText.text = "Player" + "   " + displayHP + "/" + maxHP;
        // Recomputed each frame from the shown value; for example, 45 of 100 gives 0.45, which is
        // yellow.
        float nHP = displayHP / maxHP;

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
            // damage is an int, so damage / 10 truncates: 10 gives 1 HP per second, and any damage
            // under 10 gives none.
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
