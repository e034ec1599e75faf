/*
 * Drives a Rigidbody character from the Vertical and Horizontal input axes while canMove is true.
 * Each frame it turns the character around Y, pushes it along its facing, and sets the Animator's
 * isRunning flag from that push.
 */
using UnityEngine;

public class CodeyMove : MonoBehaviour

{


    Animator anim;
    public bool running;
    public bool canMove = true;
    public Vector3 move;
    private Rigidbody rb;

    public float Speed = 15f;
    public float _rotationSpeed = 50f;
    private bool canRotateR;
    private bool canRotateL;



    void Start()
    {
        canMove = true;
        //anim is the new variable name for Animator
        anim = GetComponent<Animator>();



        rb = GetComponent<Rigidbody>();
        // Continuous detection lowers the chance of a fast body passing through thin colliders
        // between physics steps.
        rb.collisionDetectionMode = CollisionDetectionMode.Continuous;





    }

    void Update()
    {

        if (canMove)
        {
            float translation = Input.GetAxis("Vertical");
            float rotation = Input.GetAxis("Horizontal");
            Vector3 rotationV = new Vector3(0, rotation * _rotationSpeed * Time.deltaTime, 0);
            
                // With Speed 15, full forward input and a 0.02 s frame, move is 0.3 units long;
                // VelocityChange adds that directly to the velocity, ignoring mass, on every frame
                // the input is held.
                move = this.transform.forward * Speed * Time.deltaTime * translation;
           
          this.transform.Rotate(rotationV);
            rb.AddForce(move, ForceMode.VelocityChange);
            

            // Only a nonzero vertical input makes move nonzero, so turning on the spot leaves
            // isRunning false.
            anim.SetBool("isRunning", (move != Vector3.zero));
        }

    }









}
