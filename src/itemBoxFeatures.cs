using UnityEngine;

public class itemBoxFeatures : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void yellow()
    {
        gameObject.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        // Rotates 30 degrees per second about the local forward axis, whatever the frame rate.
        transform.Rotate(Vector3.forward, Time.deltaTime * 30);      //rotation funtion, fancy
    }

    void OnTriggerEnter(Collider other) //collision between player and fancy cube machine
    {
        if (other.gameObject.tag == "Player")
        {
            gameObject.SetActive(false);    
            // Invoke still fires on an inactive object, so yellow can re-enable this box after 5
            // seconds.
            Invoke("yellow", 5); //reactivates the box after 5 seconds
        }
    }
}
