/*
 * Destroys the bullet on its first collision with anything, whatever the other object's tag.
 */
using UnityEngine;

public class C_PlayerBullet : MonoBehaviour
{
    void OnCollisionEnter(Collision collider)
    {
        Destroy(gameObject);
    }
}
