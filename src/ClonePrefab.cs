/*
 * Picks the mesh texture at wake-up, using collect as an index into textures.
 */
using UnityEngine;

public class ClonePrefab : MonoBehaviour
{
    MeshRenderer rend;
    public Texture[] textures;
    public int collect;
    void Awake()
    {
        rend = GetComponent<MeshRenderer>();
        rend.material.mainTexture = textures[collect];
}
}
