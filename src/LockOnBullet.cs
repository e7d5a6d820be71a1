using UnityEngine;

/// <summary>
/// Homing movement toward the Player-tagged object, always facing it.
/// </summary>
public class LockOnBullet : MonoBehaviour
{
    public Transform player;
    /// <summary>
    /// Units per second, since the step is scaled by deltaTime.
    /// </summary>
    public float speed = 3;

    // Start is called before the first frame update
    void Start()
    {
        //プレーヤーオブジェクトのポジションを取得
        player = GameObject.FindGameObjectWithTag("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
        //プレーヤーのポジションに向かう（方向）
        Vector3 playerdir = player.position;

        //プレーヤーに向かう方向にポジション誘導
        Vector3 dir = playerdir - transform.position;
        //正規化（向きの長さを1に）
        dir = dir.normalized;
        //決定した方向に弾を動かす
        transform.position += dir * speed * Time.deltaTime;
        //弾をプレーヤーの方向に向ける
        transform.LookAt(player);
    }
}
