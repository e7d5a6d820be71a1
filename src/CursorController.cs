using UnityEngine;

/// <summary>
/// Keeps this object under the mouse pointer every frame.
/// </summary>
public class CursorController : MonoBehaviour
{
    private Vector3 position;
    private Vector3 screenToWorldPointPosition;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        position = Input.mousePosition;
        // ScreenToWorldPoint needs a depth; 10 units in front of the main camera.
        position.z = 10.0f;
        screenToWorldPointPosition = Camera.main.ScreenToWorldPoint(position);
        gameObject.transform.position = screenToWorldPointPosition;
    }
}
