/*
 * On a 2D collision with a Player2-tagged object, plays that object's AudioSource, spawns
 * particles here at z -2 and lowers its Player2 playerLife by one.
 */
using UnityEngine;

public class MeleeCollision1 : MonoBehaviour
{
    public GameObject particles;

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player2")
        {
     
            
                collision.gameObject.GetComponent<AudioSource>().Play();
                Instantiate(particles, new Vector3(this.transform.position.x, this.transform.position.y, -2), Quaternion.identity);
                collision.gameObject.GetComponent<Player2>().playerLife-- ;
            
        }
    }

  
}
