/*
 * Gives this object 100 health that drops by 10 on each collision with the Player-tagged object.
 * It shows the health on HPBar and destroys the object once health reaches zero, after ten hits.
 */
using UnityEngine;
using UnityEngine.UI;

public class MLockOnBullet : MonoBehaviour
{
    float HP;
    int maxHP = 100;
    int damage = 10;

    public Slider HPBar;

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
