using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Button handler that swaps this canvas for the back canvas.
/// </summary>
public class C_Back : MonoBehaviour
{

    public GameObject BackCanvas;
    public GameObject thisCanvas;

    // Start is called before the first frame update
    void Start()
    {
        // Hidden at start so only a click reveals it.
        BackCanvas.SetActive(false);
    }

    public void Onclick()
    {
        thisCanvas.SetActive(false);
        BackCanvas.SetActive(true);
    }
}
