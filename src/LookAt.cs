using UnityEngine;

/// <summary>
/// Turns this object to face the assigned target every frame.
/// </summary>
public class LookAt : MonoBehaviour
{
    public Transform traget;
    // Update is called once per frame
    void Update()
    {
        transform.LookAt(traget);
    }
}
