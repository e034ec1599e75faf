using UnityEngine;
using UnityEngine.UI;

public class UpgradeMenu : MonoBehaviour
{


    public Button button;
    public GameObject menu;


    // Start is called before the first frame update
    void Start()
    {
        // Only opens the menu; nothing in this script closes it.
        button.onClick.AddListener(OnButtonPress);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnButtonPress()
    {
        menu.SetActive(true);

    }



}
