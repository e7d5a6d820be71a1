/*
 * Counts down maxTimer seconds, 180 by default, and shows the time left with two decimals. When it
 * reaches zero it opens the clear canvas, shows the cursor and stops time.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Timer : MonoBehaviour
{

    public float maxTimer =180;
    float timer;

    public GameObject GameClearCanvas;

    // Start is called before the first frame update
    void Start()
    {

        timer = maxTimer;

        GameClearCanvas.SetActive(false);

    }

    // Update is called once per frame
    void Update()
    {
        //Time関数から標準でもってくることのできるDeltaTimeを～timer～から引くことでタイムが－していく。

        timer -= Time.deltaTime;

        if (timer <= 0)
        {
            //残り時間が０以下になったら数字が－になる予防
            timer = 0;
        }

        // Text型を取得し、タイムを小数点以下2桁で表示する
        GetComponent<Text>().text = timer.ToString("F2");

        // With timeScale at 0, deltaTime stays 0. From then on timer stays at 0 and GameOver runs
        // again every frame.
        if (timer <= 0) {
            Dead();
        }
    }

     void Dead()
    {
            GameOver();
    }

    public void GameOver()
    {
        GameClearCanvas.SetActive(true);

        Cursor.visible = true;

        Time.timeScale = 0;
    }

}
