using UnityEngine;

public class PlayerHolding : MonoBehaviour
{
    public bool isHolding;
    public int holdValue;

    // Start is called before the first frame update
    void Start()
    {
        isHolding = false;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public bool Verify()
    {
        return isHolding;
    }

    /// <summary>
    /// A new pickup overwrites holdValue; only Start sets isHolding back to false.
    /// </summary>
    public void CheckPickUp(int index)
    {
        isHolding = true;
        holdValue = index;
    }
}
