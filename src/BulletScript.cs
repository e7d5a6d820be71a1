/*
 * Destroys a bullet when it hits an object with any of five tags, or once the shared boss health
 * in Count reaches zero.
 */
using UnityEngine;

public class BulletScript : MonoBehaviour
{
    /// <summary>
    /// The tags are checked one by one. A hit on any other tag, or on an untagged object, leaves
    /// the bullet in place.
    /// </summary>
    void OnCollisionEnter(Collision collider)
    {
        if (collider.gameObject.tag == "Player")
        {
            Destroy(gameObject);
        }

        if (collider.gameObject.tag == "MEnemy")
        {
            Destroy(gameObject);
        }

        if (collider.gameObject.tag == "AreaLimit")
        {
            Destroy(gameObject);
        }

        if (collider.gameObject.tag == "Floor")
        {
            Destroy(gameObject);
        }
        if (collider.gameObject.tag == "Enemy")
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
