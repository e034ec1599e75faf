using UnityEngine;

public class itemBoxSpawner : MonoBehaviour
{
    public GameObject itemBox;                                   //instantiation of fancy cube things
    public int numberOfBoxes;
    public int modifyXPosition;
    public int modifyZPosition;
    // Start is called before the first frame update
    void Start()
    {
        // Box i is offset by i times the step on each axis. With a step of 4, the boxes sit at 0,
        // 4 and 8. Zero or negative numberOfBoxes spawns nothing.
        for (int i = 0; i < numberOfBoxes; i++)                  //shit to make fancy cube go in a certain direction enjoy ;3 (editor)
        {
            Instantiate(itemBox, new Vector3(transform.position.x+(modifyXPosition*i),transform.position.y,transform.position.z+(modifyZPosition*i)),transform.rotation);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
