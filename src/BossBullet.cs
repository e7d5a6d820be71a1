/*
 * Fires a bullet from the muzzle along this object's forward direction on a repeating cycle. A
 * frame timer and a ready flag control the timing.
 */
using UnityEngine;
using UnityEngine.UI;

public class BossBullet : MonoBehaviour
{
   
    public GameObject Bullet;
    public Transform muzzle;
    public float speed = 1000;
    public float reload = 2;
    float timer;
    bool fire;

    void Start()
    {
      
    }
    void Update()
    {

        if (fire)
        {
           
            
          
            GameObject bullet = Instantiate(Bullet);

            Vector3 force = gameObject.transform.forward * speed;

            bullet.GetComponent<Rigidbody>().AddForce(force);

            bullet.transform.position = muzzle.position;

            fire = false;
            timer = 0;

            
        }

            // fire starts false, so the first shot comes only after reload seconds. The flag set
            // below is acted on in the next frame, so with reload 2 each gap is two seconds plus
            // one frame.
            if(!fire)
            {
                timer += Time.deltaTime;
            }
          

            if(timer >= reload)
            {
                fire = true;
            }
    }
}
