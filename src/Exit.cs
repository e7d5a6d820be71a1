/*
 * Quits the running application when its click handler OnClick is called.
 */
using UnityEngine;

public class Exit : MonoBehaviour
{

    public void OnClick()
    {
        Application.Quit();
    }
}
