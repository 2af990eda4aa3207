/*
 * Same control scheme as Player1, read from the Horizontal2 and Vertical2 axes. Velocity is input
 * times playerSpeed each frame, the body faces its motion above speed 1.5, and
 * GameManager.PlayerDead receives this object's name once playerLife reaches zero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Player2 : MonoBehaviour
{
    public int playerLife;

    public GameManager gameManager;

    private Rigidbody2D myRigidBody;

    public float playerSpeed = 20.0f;

    private void OnEnable()
    {
        myRigidBody = this.gameObject.GetComponent<Rigidbody2D>();
    }

    void Start()
    {
        playerLife = 5; 
    }
    void Update()
    {
        
        float xMove, yMove;
        xMove = Input.GetAxis("Horizontal2");
        yMove = Input.GetAxis("Vertical2");

        var playerMovement = new Vector3(xMove, yMove, 0);
        // Input is not normalized, so a full diagonal reaches about 1.41 times playerSpeed.
        this.myRigidBody.velocity = playerMovement * playerSpeed;

       
        if (playerLife <= 0)
        {
            Dead();
        }

    }
    void LateUpdate()
    {
        if (myRigidBody.velocity.magnitude > 1.5f) transform.right = myRigidBody.velocity.normalized;
    }


    void Dead()
    {
        gameManager.PlayerDead(this.name);
    }


    void OnCollisionEnter(Collision collision)
    {


        if (collision.gameObject.tag == "PlayerBullet")
        {
            this.playerLife--;
            Destroy(collision.gameObject);
         
        }
        else if (collision.gameObject.tag == "Wall")
        {
         

        }
    }
}
