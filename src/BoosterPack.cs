using UnityEngine;

/// <summary>
/// Spawns a copy at the point, then waits Reload seconds before the next one.
/// </summary>
public class BoosterPack : MonoBehaviour
{
     public GameObject Bullet;
    public Transform point;
    public float Reload = 60;
    float timer;
    bool fire = true;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (timer == 0 && fire)
        {
          
            GameObject bullet = Instantiate(Bullet);

            bullet.transform.position = point.position;

            // Counts down from Reload; at 60 that is one spawn per minute.
            timer = Reload;

            fire = false;
        }

        if (!fire)
        {
            timer -= Time.deltaTime;
        }

        if (timer <= 0)
        {
            fire = true;
            // Snapping to zero satisfies the exact-zero spawn check on the next frame.
            timer = 0;
        }
    }
}
