/*
 * Counts down 50 seconds, shown with two decimals. The text is green above 25 seconds, yellow
 * above 15 and red below that. At zero it opens the game-over canvas, shows the cursor and stops
 * time.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MTimer : MonoBehaviour
{
    float maxtimer = 50;
    float timer;

    public GameObject GameOverCanvas;

    // Start is called before the first frame update
    void Start()
    {
        timer = maxtimer;

        GameOverCanvas.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

        //Time関数から標準でもってくることのできるDeltaTimeを～timer～から引くことでタイムが－していく。

        timer -= Time.deltaTime;

        float percent = timer / maxtimer;

        if (percent > 0.5)
        {
            GetComponent<Text>().color = Color.green;
        }
        else if (percent > 0.3)
        {
            GetComponent<Text>().color = Color.yellow;
        }
        else
        {
            GetComponent<Text>().color = Color.red;
        }

        // Once timeScale is 0, deltaTime is also 0, so the timer stays at 0 and this branch runs
        // again every frame.
        if (timer <= 0)
        {
            //残り時間が０以下になったら数字が－になる予防
            timer = 0;

            Cursor.visible = true;
            GameOverCanvas.SetActive(true);

            Time.timeScale = 0;
            
        }

        // The text is written after the clamp, so it never shows a negative time.
        GetComponent<Text>().text = timer.ToString("F2");
    }
}
