using UnityEngine;

public class CameraBehaviour : MonoBehaviour
{
    public GameObject Player1, Player2;
    private float distance;

    private float offset = 20f;

    private void Start()
    {
  
    }


    void Update()
    {
       

        Vector3 A = this.Player1.transform.position; 
        Vector3 B = this.Player2.transform.position;
        // Get the distance between player 1 and player 2:
        distance = (B - A).magnitude/2;
        transform.position = new Vector3(GetPoint().x, GetPoint().y, transform.position.z);

        // As the distance increases, shift the camera view:
        if (gameObject.GetComponent<Camera>().orthographicSize > 4.99f && distance > 5)
        {
            gameObject.GetComponent<Camera>().orthographicSize = distance;
        }
        
    }

    // This method gets the midpos of the two player
    // Then calculates the direction and then gets the preControlled position
    private Vector3 GetPoint()
    {
        Vector3 A = this.Player1.transform.position;
        Vector3 B = this.Player2.transform.position;
        Vector3 direction = (B - A).normalized;
        Vector3 perpendicular = Vector3.Cross(direction, Vector3.right);
        Vector3 midPos = (A + B) / 2;
        Vector3 points = midPos + perpendicular * offset;
        return points;
    }

}
