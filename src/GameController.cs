/*
 * Empty behaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
    void Start()
    {
       
    }

    void Update()
    {
        
    }
}
