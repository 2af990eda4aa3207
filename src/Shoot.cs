/*
 * Handles a player's ranged and melee input through the Animator. Pulling the trigger axis past
 * 0.1 while off cooldown sets the Ranged trigger and restarts the cooldown. TrowPillow calls Fire
 * along transform.right, and Fire spawns bullet2D one unit ahead, tags it with the shooter's tag
 * for PillowCollision, and sets its velocity.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Shoot : MonoBehaviour
{


    public Rigidbody2D bullet2D;
    public float cooldown = 5f;
    public float defaultBulletSpeed = 50f;
    public string trigger;
    public string melee;
    public bool isPlayer;
    bool isOnCooldown;

    PolygonCollider2D meleeCollider;
    private Animator playerAnimationController;

    // Start is called before the first frame update
    void Start()
    {
        // Starting on cooldown blocks any shot or melee until cooldown seconds after Start.
        isOnCooldown = true;

        StartCoroutine(bulletCooldown());
        meleeCollider = this.gameObject.GetComponentInChildren<PolygonCollider2D>();
        playerAnimationController = this.gameObject.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        float triggerReload = Input.GetAxis(trigger);

        
        if (triggerReload > 0.1f && isOnCooldown != true)
        {
            Debug.Log("botao");
            playerAnimationController.SetTrigger("Ranged");
            isOnCooldown = true;
            //Animar tiro
            playerAnimationController.SetBool("Cooldown", true);
            StartCoroutine(bulletCooldown());
        }

        // Melee is also blocked during the ranged cooldown, and the Meele trigger name must match
        // the Animator parameter exactly.
        if (Input.GetButtonDown(melee) && isOnCooldown != true)
        {
            
            playerAnimationController.SetTrigger("Meele");
        }
    }
    public void TrowPillow()
    {
        Debug.Log("AnimationEvent");
        Fire(Vector3.Normalize(transform.right), defaultBulletSpeed);
    }

    public IEnumerator bulletCooldown()
    {
        yield return new WaitForSeconds(cooldown);
        playerAnimationController.SetBool("Cooldown", false);
        isOnCooldown = false;
    }
    public void Fire(Vector3 direction, float bulletSpeed)
    {
        Rigidbody2D shootMyBullet = Instantiate(bullet2D, transform.position + transform.right, Quaternion.identity);

        // Converts direction to a z rotation in degrees: direction (0,1) gives 90.
        float BulletAngle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        shootMyBullet.transform.localRotation = Quaternion.AngleAxis(BulletAngle, Vector3.forward);
        shootMyBullet.GetComponent<PillowCollision>().setInstantiated(this.gameObject.tag);


        shootMyBullet.velocity = direction * bulletSpeed;
        // Replaces the rotation above with the velocity direction, which is the same heading when
        // bulletSpeed is positive.
        shootMyBullet.transform.right = shootMyBullet.velocity.normalized;
    }

    public IEnumerator meleeAttack()
    {
        meleeCollider.enabled = true;
        yield return new WaitForSeconds(0.25f);
        meleeCollider.enabled = false;
    }

}
