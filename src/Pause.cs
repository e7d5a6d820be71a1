using UnityEngine;

/// <summary>
/// While Escape is held, stops time and shows the pause screen.
/// </summary>
public class Pause : MonoBehaviour
{
    public GameObject PauseCanvas;

    // Start is called before the first frame update
    void Start()
    {
        PauseCanvas.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // GetKey fires every held frame; repeating these calls is harmless.
        if (Input.GetKey(KeyCode.Escape))
        {
            Cursor.visible = true;

            Time.timeScale = 0;

            PauseCanvas.SetActive(true);
        }
    }
}
