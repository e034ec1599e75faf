using UnityEngine;

public class Jump : MonoBehaviour
{



    #region Jump Object Properties

    [Header("Jump in Midair")]
    public bool alwaysJumping = false; //Boolean for jump midair, public enabled.

    #endregion

    #region Jump Strength Object Properties

    [Header("Jump Stremgth")]
    public float jumpStrength = 10f; // Jump strength, public enabled

    #endregion


    bool canJump; // canJump, bool, for jump permission.
    private Rigidbody2D rigidBody; // Rigid body 2D, for the object
    void Awake()
    {
        rigidBody = GetComponent<Rigidbody2D>(); // Call to the function GetComponent, rigidBody2D an object.
    }


    void Update()
    {

        // Only an exactly zero vertical velocity counts as able to jump.
        if(rigidBody.velocity.y == 0)
        {
            canJump = true;
        }
        else
        {
            canJump = false;
        }

        if(canJump == true || alwaysJumping == true)
        {
            // GetButton is true every frame the key is down, so the impulse repeats while held if
            // jumping is allowed.
            if (Input.GetButton("Jump")) //We're using the "Jump" since we used the keybind 
                //, and because it's specific to the code
            {
                // Speed gained is jumpStrength over mass, e.g. 10 on a mass of 1 gives 10 units/s.
                rigidBody.AddForce(Vector2.up * jumpStrength, ForceMode2D.Impulse);
            }
        }


    }
}
