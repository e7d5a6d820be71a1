/*
 * Removes this bullet object as soon as it collides with anything.
 */
using UnityEngine;

public class PlayerBulletX : MonoBehaviour
{
    private void OnCollisionEnter(Collision collider)
    {
        
        Destroy(gameObject);
    }
}
