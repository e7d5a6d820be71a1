/*
 * Resume button handler. It sets timeScale back to 1, hides the cursor and closes the pause
 * canvas.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PauseCancel : MonoBehaviour
{
   
    public GameObject PauseCanvas;

    public void Onclick()
    {
        Time.timeScale = 1;

        Cursor.visible = false;

        PauseCanvas.SetActive(false);
    }
}
