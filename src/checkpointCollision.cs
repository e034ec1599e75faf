using UnityEngine;

public class checkpointCollision : MonoBehaviour
{
    public bool didCollide;
    public CheckpointCounter count;
    // Start is called before the first frame update
    void Start()
    {
        didCollide = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnTriggerEnter(Collider other) //collision between player and checkpoint
    {
        // The tag check is case-sensitive. The flag makes sure each checkpoint counts only once.
        if (other.gameObject.tag == "Player" && didCollide == false) //check if didnt collide before, then count this checkpoint once
        {
            didCollide = true;
            count.triggeredCheckpoints = count.triggeredCheckpoints + 1;
        }
    }
}
