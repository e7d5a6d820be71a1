/*
 * Fires a bullet from the muzzle along this object's forward direction. The first shot comes on
 * the opening frame and later shots follow about every reload seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyBullet : MonoBehaviour
{
   
    public GameObject Bullet;
    public Transform muzzle;
    public float speed = 700;
    public float reload = 5;
    float timer;
    bool fire = true;

    void Start()
    {
        timer = 0;
    }
    void Update()
    {

        if (timer == 0 && fire)
        {
           
          
            GameObject bullet = Instantiate(Bullet);

            Vector3 force = gameObject.transform.forward * speed;

            bullet.GetComponent<Rigidbody>().AddForce(force);

            bullet.transform.position = muzzle.position;

            fire = false;
            timer = 0;

            
        }

            // A shot needs timer to be exactly 0. Once fire is set, the else branch zeroes the
            // timer on the next frame, and the shot follows on the frame after that.
            if(!fire)
            {
                timer += Time.deltaTime;
            }
            else
            {
                timer = 0;
            }

            if (timer >= reload)
            {
                fire = true;
            }
    }
}
