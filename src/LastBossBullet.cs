/*
 * Destroys a boss bullet when it hits the player or the floor, or once the shared boss health in
 * Count reaches zero.
 */
using UnityEngine;

public class LastBossBullet : MonoBehaviour
{
    void OnCollisionEnter(Collision collider)
    {
        if (collider.gameObject.tag == "Player")
        {
            Destroy(gameObject);
        }

        if (collider.gameObject.tag == "Floor")
        {
            Destroy(gameObject);
        }
    }

  
    private void Update()
    {
        // Reads the shared boss health each frame.
        if (Count.Instance.CHP <= 0)
        {
            Destroy(gameObject);
        }
    }
}
