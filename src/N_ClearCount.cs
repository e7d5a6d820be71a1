/*
 * Adds one to Count.Instance.NCount, then loads the scene named in _name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class N_ClearCount : MonoBehaviour
{
    [SerializeField]
    private string _name;

    public void Onclick()
    {
        Count.Instance.NCount++;
        SceneManager.LoadScene(_name);
    }
}
