/*
 * Empty behaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class CollisionPl : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
