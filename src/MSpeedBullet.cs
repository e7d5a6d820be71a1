using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Slider health of 50, so five Player hits destroy it.
/// </summary>
public class MSpeedBullet : MonoBehaviour
{

    public Slider HPBar;

    public int maxHP = 50;
     int damage = 10;

     float HP;

    // Start is called before the first frame update
    void Start()
    {
        HP = maxHP;
    }

    // Update is called once per frame
    void Update()
    {

        HPBar.value = HP;

        if (HP <= 0)
        {
            Destroy(gameObject);
        }
    }

    void OnCollisionEnter(Collision collider)
    {
        if (collider.gameObject.tag == "Player")
        {
            HP -= damage;
        }
    }
}
