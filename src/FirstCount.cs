using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// FCount is static, so it survives scene loads for the session.
/// </summary>
public class FirstCount : MonoBehaviour
{
    private static int FCount = 0;
    public GameObject SSButton;
    [SerializeField]
    private string _name;
    // Start is called before the first frame update
    void Start()
    {
        SSButton.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // The button appears only after Onclick has run at least once.
        if (FCount >= 1)
        {
            SSButton.SetActive(true);
        }
    }
    public void Onclick()
    {
        // Counted before loading, so the button shows when this scene is entered again.
        FCount++;
        SceneManager.LoadScene(_name);
    }
}
