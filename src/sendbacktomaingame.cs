/*
 * Loads the scene named NewScene when the sendback button is clicked, through a listener added in
 * Start.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class sendbacktomaingame : MonoBehaviour
{
    public Button sendback;
    void Start()
    {
        sendback.onClick.AddListener(back);
    }
    void Update()
    {
        
    }
    void back()
    {
        SceneManager.LoadScene("NewScene");
    }

}
