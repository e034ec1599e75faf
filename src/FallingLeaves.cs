/*
 * Plays the ParticleSystem on LeafParticle whenever this object's 2D collider starts touching
 * another.
 */
using UnityEngine;





public class FallingLeaves : MonoBehaviour
{

    public GameObject LeafParticle;


    void OnCollisionEnter2D(Collision2D collision)
    {

        LeafFall();
    }

    void LeafFall()
    {
        LeafParticle.GetComponent<ParticleSystem>().Play();
    }

}
