/*
 * Moves the player relative to the main camera. Update samples raw horizontal and vertical input,
 * and FixedUpdate turns it into a velocity on the camera's flattened forward and right axes while
 * keeping the current vertical speed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//プレイヤーの移動を管理する
public class PlayerMove : MonoBehaviour
{
    private float inputHorizontal;
    private float inputVertical;

    public float moveSpeed = 2.5f;

    private Rigidbody rb;

    public Transform target;

    private void Awake()
    {
        //カーソルを隠す
        Cursor.visible = false;
    }
    IEnumerator Start()
    {
        // The Rigidbody that FixedUpdate uses is fetched here, before the coroutine starts
        // waiting.
        rb = GetComponent<Rigidbody>();

        while (true)
        {

            yield return new WaitForSeconds(5);


        }
    }
    void Update()
    {

        inputHorizontal = Input.GetAxisRaw("Horizontal");

        inputVertical = Input.GetAxisRaw("Vertical");
    }

    void FixedUpdate()
    {

        //カメラの前後左右のベクトルを取得（カメラが向いている方向が前になる）
        var cameraForward = Vector3.Scale(Camera.main.transform.forward, new Vector3(1, 0, 1)).normalized;

        //移動方向を求める
        Vector3 moveForward = cameraForward * inputVertical + Camera.main.transform.right * inputHorizontal;

        //Rigidbodyのvelocityを直接編集し、Objectを移動させる
        rb.velocity = moveForward * moveSpeed + new Vector3(0, rb.velocity.y, 0);

        //移動方向にモデルの向きを合わせる
        if (moveForward != Vector3.zero)
        {

            transform.rotation = Quaternion.LookRotation(moveForward);

        }
        // Runs after the movement-facing rotation, so each physics step ends facing target.
        transform.LookAt(target);
    }
}
