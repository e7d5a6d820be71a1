/*
 * Adds one to Count.Instance.ExCount, then loads the scene named in _name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Ex_ClearCount : MonoBehaviour
{
    [SerializeField]
    private string _name;

    public void Onclick()
    {
        Count.Instance.ExCount++;
        SceneManager.LoadScene(_name);
    }
}
