/*
 * Runs the stress and catch logic of the object carrying it. Each physics step it casts a cone
 * along transform.right. While fezMerda is false, a Pillow in view lowers stressCount at most once
 * per cooldown, and a BrokenObject sets fezMerda. After that, any Player1 or Player2 in the cone
 * calls GameManager.MomCatch. The flip-flop images show the stress level. ConeCastExtension
 * narrows a circle cast to hits within an angle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ConeCastExample : MonoBehaviour
{
    public float radius;
    public float depth;
    public float angle;

    /// <summary>
    /// Seconds that relax waits before another Pillow sighting may lower stressCount.
    /// </summary>
    int stressCooldown = 2;
    bool isOnCooldown = false;
    /// <summary>
    /// GameManager resets this to 4 each round. At 0 it sets fezMerda, and the values 3, 2 and 1
    /// light the yellow, orange and red images.
    /// </summary>
    public int stressCount = 4;
    public bool fezMerda;

    public GameManager gameManager;

    public Image flipFlopRed;
    public Image flipFlopOrange;
    public Image flipFlopYellow;
    Physics2D physics;

   
    void Start()
    {
        fezMerda = false;

        flipFlopRed.enabled = false ;
        flipFlopOrange.enabled = false ;
        flipFlopYellow.enabled = false ;
    }
    void FixedUpdate()
    {
        RaycastHit2D[] hits = ConeCastExtension.ConeCastAll(physics, transform.position, radius, transform.right, depth, angle);
        if (hits.Length != 0)
        {

            for (int i = 0; i < hits.Length; i++)
            {
                if (hits[i].transform.tag.Equals("Wall"))
                {
       
                }
                if (fezMerda)
                {
                    if (hits[i].transform.tag.Equals("Player1"))
                    {
                        gameManager.MomCatch();
                    }
                    else if (hits[i].transform.tag.Equals("Player2"))
                    {
                        gameManager.MomCatch();
                    }
                }
                else
                {
                    if (hits[i].transform.tag.Equals("Pillow"))
                    {
                        // isOnCooldown stops a Pillow that stays in view from decrementing on
                        // every FixedUpdate; relax clears it after stressCooldown seconds.
                        if (!isOnCooldown && stressCount > 0)
                        {
                            stressCount--;
                            isOnCooldown = true;
                            StartCoroutine(relax());
                        }
                    }
                    else if (hits[i].transform.tag.Equals("BrokenObject"))
                    {
                        fezMerda = true;
                        flipFlopRed.enabled = true;
                    }
                }
            }
        }

        // This class disables the images only in Start, so once lit they stay on until
        // RestartRound hides them.
        if (stressCount == 0)
        {
            fezMerda = true;
            flipFlopRed.enabled = true;
        }
        else if (stressCount == 1)
        {
            flipFlopRed.enabled = true;
        }
        else if (stressCount == 2) {
            flipFlopOrange.enabled = true;
        } 
        else if (stressCount == 3)
        {
            flipFlopYellow.enabled = true;
        }
    }

    public IEnumerator relax()
    {
        yield return new WaitForSeconds(stressCooldown);
        isOnCooldown = false;
    }

  
}
public static class ConeCastExtension
{
    public static RaycastHit2D[] ConeCastAll(this Physics2D physics, Vector3 origin, float maxRadius, Vector3 direction, float maxDistance, float coneAngle)
    {
        // The Vector3 arguments convert to Vector2, so only the x and y of origin and direction
        // reach the cast.
        RaycastHit2D[] initialHits = Physics2D.CircleCastAll(origin - new Vector3(0, 0, maxRadius),
            maxRadius, direction, maxDistance);
        List<RaycastHit2D> coneHits = new List<RaycastHit2D>();
        if (initialHits.Length != 0)
        {
            for (int i = 0; i < initialHits.Length; i++)
            {
                // Hits without a Renderer are skipped, and each kept hit's material color is set
                // to white.
                if (initialHits[i].collider.gameObject.GetComponent<Renderer>() != null)
                {
                    initialHits[i].collider.gameObject
                    .GetComponent<Renderer>()
                    .material.color = new Color(1, 1, 1);
                    Vector3 contactPoint = initialHits[i].point;
                    Vector3 directionOfContact = contactPoint - origin;
                    // Angle returns 0 to 180 degrees, so coneAngle acts as a half-angle. With
                    // coneAngle 30, a contact 20 degrees off is kept and one at 40 is dropped.
                    float angle = Vector3.Angle(direction, directionOfContact);

                    if (angle < coneAngle)
                    {
                        coneHits.Add(initialHits[i]);
                    }
                }
            }
        }
        return coneHits.ToArray();
    }
}
