/*
 * Sets time scale back to 1 before loading _name, undoing a game-over freeze.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneChange : MonoBehaviour
{
    [SerializeField]
    private string _name;

    public void Onclick()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(_name);
    }
}
