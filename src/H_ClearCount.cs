/*
 * Adds one to Count.Instance.HCount, then loads the scene named in _name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class H_ClearCount : MonoBehaviour
{
    [SerializeField]
    private string _name;

    public void Onclick()
    {
        Count.Instance.HCount++;
        SceneManager.LoadScene(_name);
    }
}
