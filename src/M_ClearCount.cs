/*
 * Adds one to Count.Instance.MCount, shows the emergency canvas and hides this button's own
 * object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class M_ClearCount : MonoBehaviour
{
    public GameObject EmegencyCanvas;


    public void Onclick()
    {
        Count.Instance.MCount++;
        EmegencyCanvas.SetActive(true);
        this.gameObject.SetActive(false);
    }
}
