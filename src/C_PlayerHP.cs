/*
 * Runs the player's hit points in a stage that starts from the HP carried in
 * Count.Instance.MPlayerHP, with a maximum cut by Count.Instance.CCount. Collisions lower HP,
 * Update eases a shown value toward it and colours the readout, and at zero or below game over
 * shows its canvas and freezes time.
 */
using UnityEngine;
using UnityEngine.UI;

public class C_PlayerHP : MonoBehaviour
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
        HP = Count.Instance.MPlayerHP;
        GameOverCanvas.SetActive(false);
        displayHP = HP;
        if (Count.Instance.CCount >= 1)
        {

        // Each CCount takes 100 off the 1000 maximum and HP restarts at that maximum, replacing
        // the carried value: CCount 3 gives 700/700, and 10 or more is held at 1.
        maxHP -= Count.Instance.CCount * 100;
        
        if (maxHP <= 0)
        {
            maxHP = 1;
        }
            HP = maxHP;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (displayHP != HP)
        {
            if (displayHP > HP)
            {
                // Truncating 1% of the gap lowers an integer shown value by at least 1 per frame:
                // 1000 toward 990 gives 999.
                displayHP = (int)Mathf.Lerp(displayHP, HP, 0.01f);
            }

        }

        HPText.text = "Player" + "   " + displayHP + "/" + maxHP;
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
        else if (collider.gameObject.tag == "LastBossBullet")
        {
            HP -= damage * 10;
        }

        else if (collider.gameObject.tag == "RanGan")
        {
            HP -= damage / 10;
        }
    }
    private void Dead()
    {
        GameOver();
    }
    void GameOver()
    {

        Cursor.visible = true;
        GameOverCanvas.SetActive(true);
        Time.timeScale = 0;
    }
}
