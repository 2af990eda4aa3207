/*
 * Decides what a thrown pillow does on contact, based on the tag given by setInstantiated. Hitting
 * the other player plays their sound, costs one life and spawns particles that move along
 * transform.right. Hitting another Pillow spawns the same particles and removes this pillow half a
 * second later. Hitting the Mom forces its ConeCastExample into the caught state. Other objects
 * produce particles, play a sound if they have one, and destroy the pillow.
 */
using UnityEngine;

public class PillowCollision : MonoBehaviour
{
    /// <summary>
    /// Shooter's tag, written by Shoot.Fire right after spawning. If it matches neither Player1 nor
    /// Player2, collisions do nothing.
    /// </summary>
    string instantiatedBy;
    public GameObject particles;
    private Rigidbody2D rb;
    /// <summary>
    /// Particle speed is the pillow's speed divided by this value: a pillow at 30 units/s yields
    /// particles at 10.
    /// </summary>
    private const int divider = 3;
    private void Awake()
    {
        // Cached in Awake so rb exists before any collision reads its velocity.
        rb = this.gameObject.GetComponent<Rigidbody2D>();
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        Debug.Log(collision.gameObject);
        if (instantiatedBy == "Player1")
        {
            if (collision.gameObject.tag == "Player2")
            {

                collision.gameObject.GetComponent<AudioSource>().Play();
                collision.gameObject.GetComponent<Player2>().playerLife -= 1;
                var p = Instantiate(particles, new Vector3(this.transform.position.x, this.transform.position.y, -2), Quaternion.identity);
                // The particles follow the pillow's facing, set in Shoot.Fire, at a third of its
                // current speed.
                p.GetComponent<Rigidbody2D>().velocity = transform.right * rb.velocity.magnitude / divider;
                Destroy(this.gameObject);

            }
            else if (collision.gameObject.tag == "Pillow")
            {
                var p = Instantiate(particles, new Vector3(this.transform.position.x, this.transform.position.y, -2), Quaternion.identity);
                p.GetComponent<Rigidbody2D>().velocity = transform.right * rb.velocity.magnitude / divider;
                // The delayed destroy keeps the pillow in play for 0.5 seconds, and contacts in
                // that window can run this handler again.
                Destroy(this.gameObject, 0.5f);

            }
            else if (collision.gameObject.CompareTag("Mom"))
            {

                collision.gameObject.GetComponent<AudioSource>().Play();
                // With stressCount at 0, ConeCastExample keeps fezMerda set and lights the red
                // image on its next FixedUpdate.
                collision.gameObject.GetComponent<ConeCastExample>().fezMerda = true;
                collision.gameObject.GetComponent<ConeCastExample>().stressCount = 0;
                Instantiate(particles, new Vector3(this.transform.position.x, this.transform.position.y, -2), Quaternion.identity);
                Destroy(this.gameObject);
                
            }

            else if (!collision.gameObject.CompareTag("Player1"))
            {
                // Only this branch checks for an AudioSource; the player and Mom branches expect
                // one to exist.
                if(collision.gameObject.GetComponent<AudioSource>() != null)
                {
                    collision.gameObject.GetComponent<AudioSource>().Play();
                }

                Instantiate(particles, new Vector3(this.transform.position.x, this.transform.position.y, -2), Quaternion.identity);

                Destroy(this.gameObject);

            }
        }
        else if (instantiatedBy == "Player2")
        {
            if (collision.gameObject.tag == "Player1")
            {
                collision.gameObject.GetComponent<AudioSource>().Play();
                collision.gameObject.GetComponent<Player1>().playerLife -= 1;
                var p = Instantiate(particles, new Vector3(this.transform.position.x, this.transform.position.y, -2), Quaternion.identity);
                p.GetComponent<Rigidbody2D>().velocity = transform.right * rb.velocity.magnitude / divider;
                Destroy(this.gameObject);


            }
            else if (collision.gameObject.tag == "Pillow")
            {
                var p = Instantiate(particles, new Vector3(this.transform.position.x, this.transform.position.y, -2), Quaternion.identity);
                p.GetComponent<Rigidbody2D>().velocity = transform.right * rb.velocity.magnitude / divider;
                Destroy(this.gameObject, 0.5f);

            }
            else if (collision.gameObject.CompareTag("Mom"))
            {
                collision.gameObject.GetComponent<AudioSource>().Play();

                collision.gameObject.GetComponent<ConeCastExample>().fezMerda = true;
                collision.gameObject.GetComponent<ConeCastExample>().stressCount = 0;
                Instantiate(particles, new Vector3(this.transform.position.x, this.transform.position.y, -2), Quaternion.identity);
                Destroy(this.gameObject);
                
            }

            else if (!collision.gameObject.CompareTag("Player2"))
            {
                if (collision.gameObject.GetComponent<AudioSource>() != null)
                {
                    collision.gameObject.GetComponent<AudioSource>().Play();
                }

                Instantiate(particles, new Vector3(this.transform.position.x, this.transform.position.y, -2), Quaternion.identity);
                
                Destroy(this.gameObject);

            }
        }


    }
    public void setInstantiated(string parent)
    {
        instantiatedBy = parent;
    }
}
