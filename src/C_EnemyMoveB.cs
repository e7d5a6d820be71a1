using UnityEngine;

/// <summary>
/// Moves straight toward the player at a fixed speed and turns to face them.
/// </summary>
public class C_EnemyMoveB : MonoBehaviour
{
    private Transform player;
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
        //決定した方向にエネミーを動かす
        transform.position += dir * speed * Time.deltaTime;
        //エネミーをプレーヤーの方向に向ける

        transform.LookAt(player);
    }
}
