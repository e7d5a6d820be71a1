/*
 * Handles shooting from a 50-round magazine. A left click fires one bullet; holding Left Shift
 * with the left button fires every 0.1 seconds. The rounds left and the reload time go to the two
 * Text fields. When the magazine is empty, ReloadText shows until it refills after reload seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ex_PlayerController : MonoBehaviour
{

    public GameObject Bullet;
    public Transform muzzle;
    public Text Zandan;
    public GameObject ReloadText;
    public Text ReloadText1;
    public float speed = 1000;
    public float reload = 5;
    int zandan = 50;
    float timer;
    float time = 0.1f;
    float IntervalTime;
    bool Interval;
    bool fire = true;

    void Start()
    {
        // timeScale stays 0 after the pause, clear and game-over screens and carries over to the
        // next scene, so it is restored here.
        Time.timeScale = 1;
        ReloadText.SetActive(false);
        zandan = 50;
    }
    void Update()
    {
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

        // Interval starts false and IntervalTime starts at 0, so auto-fire works from the second
        // frame. With Shift held, a click in the same frame also fires through the block below,
        // spending two rounds.
        if (Input.GetKey(KeyCode.LeftShift) && Input.GetMouseButton(0) && fire && Interval)
        {


            GameObject bullet = Instantiate(Bullet);

            Vector3 force = gameObject.transform.forward * speed;

            bullet.GetComponent<Rigidbody>().AddForce(force);

            bullet.transform.position = muzzle.position;

            zandan -= 1;

            timer = reload;

            Interval = false;

            IntervalTime = time;
        }
        if (!Interval)
        {
            IntervalTime -= Time.deltaTime;
        }
        if (IntervalTime <= 0)
        {
            Interval = true;
        }

        if (Input.GetMouseButtonDown(0) && zandan > 0)
        {


            GameObject bullet = Instantiate(Bullet);

            Vector3 force = gameObject.transform.forward * speed;

            bullet.GetComponent<Rigidbody>().AddForce(force);

            bullet.transform.position = muzzle.position;

            zandan -= 1;

            timer = reload;
        }
       

        // fire was set before any shot this frame, so the frame that spends the last round still
        // resets the timer. The countdown starts on the next frame.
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
            zandan = 50;
            fire = true;
        }
    }
}
