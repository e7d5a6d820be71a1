/*
 * Button handler. It adds one to the shared clear count in Count, then loads the scene named in
 * the inspector.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class C_ClearCount : MonoBehaviour
{
    [SerializeField] string _name;

    public void Onclick()
    {
        Count.Instance.CCount += 1;

        SceneManager.LoadScene(_name);
    }
}
