/*
 * Fires a bullet prefab on each left click while rounds remain, launching it along this object's
 * forward direction from the muzzle position. Once the magazine is empty, a reload timer counts
 * down and refills it, with on-screen texts for rounds and the countdown.
 */
using UnityEngine;
using UnityEngine.UI; 

public class PlayerBullet : MonoBehaviour
{
    public GameObject Bullet;
    public Transform muzzle;
    public float speed = 1000f;
    public float reload = 2f;
    private float timer;
    private bool fire = true;
    private int zandan;
    public int maxZandan;
    public GameObject ReloadText;
    public Text ReloadText1;
    public Text Zandan;

    private void Start()
    {
        ReloadText.SetActive(false);
        zandan = maxZandan;
    }
    // Update is called once per frame
    void Update()
    {
        Zandan.color = Color.green;
        if (zandan <= 0)
        {
            Zandan.color = Color.red;
        }
        Zandan.text = "残り弾数　" + zandan.ToString("F0");
        ReloadText1.text = "Reload" + "  " + timer.ToString("F1");
        if (zandan > 0)
        {
            fire = true;
        }
        else
        {
            fire = false;
        }
            if (Input.GetMouseButtonDown(0)&& fire)
            {
                //オブジェクト生成
                    GameObject bullet = Instantiate(Bullet);
                    Vector3 force = this.gameObject.transform.forward * speed;
                    bullet.GetComponent<Rigidbody>().AddForce(force);
                    bullet.transform.position = muzzle.position;
                   zandan--;
                // Each shot restarts the timer, and it is also reset to reload below whenever
                // rounds remain.
                timer = reload;
            }
        if(!fire)
        {
            ReloadText.SetActive(true);

            timer -= Time.deltaTime;
        }
        else
        {
            ReloadText.SetActive(false);

            timer = reload;
        }
        // Only reached after firing is blocked; with reload 2 the magazine refills about 2 seconds
        // after the last round.
        if (timer <= 0)
        {
            zandan = maxZandan;
            fire = true;
            Zandan.color = Color.green;
        }

    }
}
