/*
 * When a collider tagged Player enters this trigger, loads build index 1 if the tracker's
 * triggered count equals its checkpoint count, and build index 2 otherwise.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TriggerFinishLine : MonoBehaviour
{
  public CheckpointCounter checkpointTracker;

    void OnTriggerEnter (Collider other)
    {
        // Logs the tag of every collider that enters, not only the player's.
        print(other.gameObject.tag);

        if(other.gameObject.tag == "Player")
        {
           print("you're sane");
            if(checkpointTracker.triggeredCheckpoints == checkpointTracker.numberOfCheckpoints)
            {
                SceneManager.LoadScene(1);
            }
            else
            {
                SceneManager.LoadScene (2);
            }
        }
    }
    
}
