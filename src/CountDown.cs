using UnityEngine;
using UnityEngine.UI;
public class CountDown : MonoBehaviour
{
    public GameObject CountDownCanvas;
    public Text countText;
    private float countDown = 3;
    // Start is called before the first frame update
    void Start()
    {
        countDown = 3;
    }

    // Update is called once per frame
    void Update()
    {
        countDown -= Time.deltaTime;
        // Shows the raw float, unrounded, going below zero.
        countText.text = "作戦開始開始まで" + countDown;
        if (countDown <= 0)
        {
            // Hides the canvas, which in turn stops this script if it lives on that canvas.
            CountDownCanvas.SetActive(false);
        }
    }
}
