/*
 * Adds one to Count.Instance.ECount, then loads the scene named in _name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class E_ClearCount : MonoBehaviour
{
    [SerializeField]
    private string _name;

    public void Onclick()
    {
        Count.Instance.ECount++;
        SceneManager.LoadScene(_name);
    }
}
