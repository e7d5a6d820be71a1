/*
 * Fires one bullet per left click from a 10-round magazine and shows the rounds left and the
 * reload time in two Text fields. When the magazine runs out, the count turns red and ReloadText
 * appears. After reload seconds the magazine refills to 10 and the count turns green again.
 */
using UnityEngine;
using UnityEngine.UI;

public class M_PlayerController : MonoBehaviour
{

    public GameObject Bullet;
    public Transform muzzle;
    public Text Zandan;
    public GameObject ReloadText;
    public Text ReloadText1;
    public float speed = 1000;
    public float reload = 2;
    int zandan = 10;
    float timer;
    bool fire = true;

    void Start()
    {
        ReloadText.SetActive(false);
        zandan = 10;
    }
    void Update()
    {
        if(zandan <= 0)
        {
            Zandan.color = Color.red;
        }


        Zandan.text = "残り弾数　" + zandan.ToString("F0");

        ReloadText1.text = "Reload  " + timer.ToString("F1");

        if (zandan > 0)
        {
            fire = true;
        }
        else
        {
            fire = false;
        }

        // fire was just recomputed from the rounds left, so a click on an empty magazine does
        // nothing.
        if (Input.GetMouseButtonDown(0) && fire)
        {


            GameObject bullet = Instantiate(Bullet);

            Vector3 force = gameObject.transform.forward * speed;

            bullet.GetComponent<Rigidbody>().AddForce(force);

            bullet.transform.position = muzzle.position;

            zandan -= 1;

            timer = reload;
        }

        // While rounds remain, timer is held at reload. The 2-second countdown starts only on the
        // frame after the last round is spent.
        if (!fire)
        {
            ReloadText.SetActive(true);
            timer -= Time.deltaTime;
        }
        else
        {
            ReloadText.SetActive(false);
            timer = reload;
        }
        if (timer <= 0)
        {
            zandan = 10;
            fire = true;

            Zandan.color = Color.green;

        }
    }
}
