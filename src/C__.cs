/*
 * Button handler that activates L and deactivates C, swapping which of the two objects is shown.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class C__ : MonoBehaviour
{
    public GameObject C;
    public GameObject L;

    public void Onclick()
    {
        L.SetActive(true);
        C.SetActive(false);
    }

}
