using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Counts down about five seconds, then loads the named scene.
/// </summary>
public class CountDownChallenge : MonoBehaviour
{
    float timer;

    [SerializeField] public string _name;

    // Start is called before the first frame update
    void Start()
    {

        // The extra 0.1 keeps the first displayed value at 5 after F0 rounding.
        timer = 5.1f;

    }

    // Update is called once per frame
    void Update()
    {
        //timer数の値を毎秒-1していく
        timer -= Time.deltaTime;
        GetComponent<Text>().text = timer.ToString("F0");

        //タイマーが0以下になったらシーンを切り替える

        if (timer <= 0)
        {
            timer = 0;

            // Runs every frame while the timer is at zero, until the scene load takes over.
            SceneManager.LoadScene(_name);

        }

    }
}
