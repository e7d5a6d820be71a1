/*
 * Destroys this object when it collides with an object tagged Player. Other collisions are
 * ignored.
 */
using UnityEngine;

public class EnemyDestroy : MonoBehaviour
{
    void OnCollisionEnter(Collision collider)
    {
        if (collider.gameObject.tag == "Player")
        {
            Destroy(gameObject);
        }
    }
}
