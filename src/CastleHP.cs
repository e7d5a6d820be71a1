using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Castle health with an eased on-screen readout; zero health shows the game-over screen and
/// freezes time.
/// </summary>
public class CastleHP : MonoBehaviour
{
    public int HP;
    public int maxHP = 500;
    public int damage = 10;
    public Text CastleHPText;
    public GameObject GameOverCanvas;
    int displayCastleHP;

    // Start is called before the first frame update
    void Start()
    {
        GameOverCanvas.SetActive(false);
        HP = maxHP;
        displayCastleHP = HP;
    }

    // Update is called once per frame
    void Update()
    {
       
   if (displayCastleHP != HP) 
            {
                // The int cast truncates each eased step: from 500 toward 490, 1% of 10 gives 499.9,
                // shown as 499, so the readout falls at least one point a frame.
                displayCastleHP = (int)Mathf.Lerp(displayCastleHP, HP, 0.01f);
            }

            CastleHPText.text = "Castle   " + displayCastleHP + "/" + maxHP;

            // The colour follows the displayed value, not the real one: above half is green, above
            // 30% is yellow, otherwise red.
            float CastleHPpercent = (float)displayCastleHP / maxHP;

            if(CastleHPpercent > 0.5f)
            {
                CastleHPText.color = Color.green;
            }
            else if(CastleHPpercent > 0.3f)
            {
                CastleHPText.color = Color.yellow;
            }
            else
            {
                CastleHPText.color = Color.red;
            }

        if (HP <= 0)
        {
            Dead();
        }
    }

    void OnCollisionEnter(Collision collider)
    {
        if (collider.gameObject.tag == "AttackBullet")
        {
            HP -= damage;
            // Clamping keeps health at zero or above, so the text never shows a negative value.
            HP = Mathf.Clamp(HP, 0, maxHP);
        }
    }

    public void Dead()
    {
      
           GameOver();
       
    }

    public void GameOver()
    {
        GameOverCanvas.SetActive(true);

        Cursor.visible = true;

        // A time scale of zero stops deltaTime-driven timers; something must set it back to 1 when
        // play resumes.
        Time.timeScale = 0;
    }
}
