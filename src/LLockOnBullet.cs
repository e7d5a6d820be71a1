using UnityEngine;

/// <summary>
/// No behaviour; attaching it changes nothing.
/// </summary>
public class LLockOnBullet : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
