/*
 * Holds a boss health of 1500 that drops by 10 on each collision with the Player-tagged object,
 * and mirrors it on two sliders. The text is coloured by the share left. At zero it opens the
 * clear canvas, shows the cursor and stops time.
 */
using UnityEngine;
using UnityEngine.UI;

public class FakeBossHP : MonoBehaviour
{
    float HP = 1500;
    public float maxHP = 1500;
    float damage = 10;

    public Slider HP1;
    public Slider HP2;
    public Text HPText;
    public GameObject ClearCanvas;

    void Start()
    {
        HP = maxHP;
        ClearCanvas.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        HP1.value = HP;
        HP2.value = HP;

       // At 600 of 1500 the ratio is 0.4, which is yellow. At 450 it is exactly 0.3, which is not
       // above 0.3, so it is red.
       float percent = HP / maxHP;

            if(percent > 0.5f)
            {
                HPText.color = Color.green;
            }
            else if(percent > 0.3f)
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

    void OnCollisionEnter(Collision collider)
    {
        if (collider.gameObject.tag == "Player")
        {
            HP -= damage;
            // The clamp stops HP at 0 and keeps both sliders in range.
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
        ClearCanvas.SetActive(true);
        Time.timeScale = 0;
    }
}
