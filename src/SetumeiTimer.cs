using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Hides the play button for five seconds, then shows it.
/// </summary>
public class SetumeiTimer : MonoBehaviour
{
    public Text CountDownText;
    public GameObject PlayButton;

    float CountDown = 5;

    // Start is called before the first frame update
    void Start()
    {
        //ゲーム開始5秒前のボタンを押せなくする
        PlayButton.SetActive(false);

        //カウントダウン変数の初期化
        CountDown = 5;
    }

    // Update is called once per frame
    void Update()
    {
        //tiem.deltaTimeで一秒ずつCountDown変数に入っている数を－する
        CountDown -= Time.deltaTime;

        //ヒエラルキーのCountDowntimerのObjの中のCountDownTextに表示する数字をCountDown変数に入っている数字に変える
        CountDownText.text = CountDown.ToString("F0");

        if (CountDown <= 0)
        {   

            // A space clears the number once the countdown ends.
            CountDownText.text = " ";

            PlayButton.SetActive(true);

            
        }
    }
}
