/*
 * Swaps a prop for its broken pieces. When a Pillow-tagged collider hits it, every object in
 * breakProps is activated and this object is deactivated.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemBreak : MonoBehaviour
{
    public List<GameObject> breakProps = new List<GameObject>();
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.gameObject.tag == "Pillow")
        {
            foreach (GameObject prop in breakProps)
            {
                prop.SetActive(true);
            }

            this.gameObject.SetActive(false);
        }
    }

}
