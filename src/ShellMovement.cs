using UnityEngine;

public class ShellMovement : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("ob"))
        {
            // Hitting an "ob" object removes both it and the shell.
            Destroy(other.gameObject);
            Destroy(gameObject);
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Travels 30 units per second along its forward axis.
        transform.position += transform.forward * Time.deltaTime * 30;

    }
}
