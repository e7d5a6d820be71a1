/*
 * Moves an enemy straight toward the Player-tagged object and turns it to face the player. It
 * fires bursts from Point along its forward direction, one shot every 0.2 seconds from a 30-round
 * magazine. An empty magazine refills after 3 seconds. The enemy destroys itself on touching the
 * player or once the boss health in Count reaches zero.
 */
using UnityEngine;

public class C_LockOnEnemyMove : MonoBehaviour
{
    private Transform player;
    public float speed = 3;

    public GameObject Bullet;
    public Transform Point;
    private float Speed = 500;
    private float Reload = 3;
    private int maxZandan = 30;
    private int zandan;
    float timer;
    float time = 0.2f;
    float IntervalTime;
    bool Interval = true;
    bool fire;
    // Start is called before the first frame update
    void Start()
    {
        
        //プレーヤーオブジェクトのポジションを取得
        player = GameObject.FindGameObjectWithTag("Player").transform;

        zandan = maxZandan;
        timer = Reload;
    }

    void OnCollisionEnter(Collision collider)
    {
        if(collider.gameObject.tag == "Player")
        {
            Destroy(gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Destroy takes effect at the end of the frame, so the movement and firing below still run
        // once.
        if (Count.Instance.CHP <= 0)
        {
            Destroy(gameObject);
        }

        //プレーヤーのポジションに向かう（方向）
        Vector3 playerdir = player.position;

        //プレーヤーに向かう方向にポジション誘導
        Vector3 dir = playerdir - transform.position;
        //正規化（向きの長さを1に）
        dir = dir.normalized;
        //決定した方向にエネミーを動かす
        transform.position += dir * speed * Time.deltaTime;
        //エネミーをプレーヤーの方向に向ける

        transform.LookAt(player);

        // fire is recomputed from the rounds left each frame. It stays false only while the
        // magazine is empty.
        if (zandan > 0)
        {
            fire = true;
        }
        else
        {
            fire = false;
        }
        
      

        if (fire && Interval)
        {

            GameObject bullet = Instantiate(Bullet);
            Vector3 force = gameObject.transform.forward * Speed;

            bullet.GetComponent<Rigidbody>().AddForce(force);


            bullet.transform.position = Point.position;

            zandan -= 1;

            timer = Reload;

            // Clearing Interval enforces the 0.2-second gap between shots. It becomes true again
            // once IntervalTime counts down to zero.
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

        // While rounds remain, the refill timer is held at Reload. It counts down only once the
        // magazine is empty, so a burst of 30 shots lasts about 6 seconds and is followed by a
        // 3-second pause.
        if (!fire)
        {
            timer -= Time.deltaTime;
        }
        else
        {
            timer = Reload;
        }
        if (timer <= 0)
        {
            zandan = maxZandan;
            fire = true;
        }
    }
}
