using UnityEngine;
using UnityEngine.Events;

public class AnyKeyStart : MonoBehaviour
{
    public UnityEvent toDO;
    // Update is called once per frame
    void Update()
    {
        if (Input.anyKey)
        {
            toDO.Invoke();
        }
    }
}
