using UnityEngine;

public class CheckpointCounter : MonoBehaviour
{
    public int numberOfCheckpoints;
    public int triggeredCheckpoints;
    // Start is called before the first frame update
    void Start()
    {
        // This counts only active objects tagged "checkpoint" when Start runs. Checkpoints spawned
        // or enabled later are not counted.
        numberOfCheckpoints = GameObject.FindGameObjectsWithTag("checkpoint").Length;    //calulate how many checkpoints there are within the scene, total assets tagged checkpoint
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
