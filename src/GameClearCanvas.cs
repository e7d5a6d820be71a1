using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Timed sequence from scene start: the mission panel hides at 5 seconds, the clear panel shows at
/// 8, and the button at 13.
/// </summary>
public class GameClearCanvas : MonoBehaviour
{

    public GameObject ClearCanvas;
    public GameObject MissionCanvas;
    public GameObject Button;
    float timer;


    // Start is called before the first frame update
    void Start()
    {
        ClearCanvas.SetActive(false);
        Button.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Counts scaled time, so the sequence stalls while timeScale is zero.
        timer += Time.deltaTime;

        if(timer >= 5)
        {
            MissionCanvas.SetActive(false);
        }

        if(timer >= 8)
        {
            ClearCanvas.SetActive(true);
        }

        if(timer >= 13)
        {
            Button.SetActive(true);
        }
    }
}
