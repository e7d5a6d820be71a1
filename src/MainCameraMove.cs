/*
 * Moves the camera by the Player object's displacement each frame, keeping their offset; holding
 * the right mouse button orbits around that object, and holding space pitches with vertical mouse
 * motion.
 */
using UnityEngine;

public class MainCameraMove : MonoBehaviour
{
    private GameObject targetObj;
    private Vector3 targetPos;
    // Start is called before the first frame update
    void Start()
    {
        targetObj = GameObject.Find("Player");
        targetPos = targetObj.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        this.transform.position += targetObj.transform.position - targetPos;
        // Stored after the shift so next frame moves only by new displacement.
        targetPos = targetObj.transform.position;

        if (Input.GetMouseButton(1))
        {
            float x = Input.GetAxis("Mouse X");
            transform.RotateAround(targetPos, Vector3.up, x * Time.deltaTime * 200f);
        }
        if (Input.GetKey("space") == true)
        {
            float y = Input.GetAxis("Mouse Y");
            this.transform.Rotate(y * -2, 0, 0);
        }
    }
}
