/*
 * Runs a five-step upgrade shop. Each button buys its upgrade once when buttonscr's currency
 * passes a threshold, marks the purchase on buttonscr, disables itself and reveals the next
 * button's object. Purchase flags are saved to PlayerPrefs and reloaded in Start. Start then uses
 * those flags to set each button's interactable state and which of objects 2–5 are shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeButtoner : MonoBehaviour
{

    public ButtonPress buttonscr;
    public Button upgradebutton1;
    public Button upgradebutton2;
    public Button upgradebutton3;
    public Button upgradebutton4;
    public Button upgradebutton5;
    public GameObject upgradebuttonobj1;
    public GameObject upgradebuttonobj2;
    public GameObject upgradebuttonobj3;
    public GameObject upgradebuttonobj4;
    public GameObject upgradebuttonobj5;
    /// <summary>
    /// upgrade1–upgrade5 are the bought flags, and each name is also the PlayerPrefs key it is
    /// saved under.
    /// </summary>
    [Header("No Cheating")]
    public bool upgrade1;
    public bool upgrade2;
    public bool upgrade3;
    public bool upgrade4;
    public bool upgrade5;

    
    /// <summary>
    /// A purchase sets the upac value of the object it reveals to 1, and checkButtonStatus reads
    /// these values.
    /// </summary>
    public int upac2;
    public int upac3;
    public int upac4;
    public int upac5;
    public int upac6;

    private int frames;
    

    // Start is called before the first frame update
    void Start()
    {
        upgradebutton1.onClick.AddListener(Upgrade1);
        upgradebutton2.onClick.AddListener(Upgrade2);
        upgradebutton3.onClick.AddListener(Upgrade3);
        upgradebutton4.onClick.AddListener(Upgrade4);
        upgradebutton5.onClick.AddListener(Upgrade5);
        // Loading must come before UpdateButtons, which derives every button's state from these
        // flags.
        LoadUpgradeStatus();
        
        
        // A missing key reads as 1, so this branch runs only on the first launch; the key is then
        // stored as 0.
        if (PlayerPrefs.GetInt("FIRSTTIMEOPENING2", 1) == 1)
        {
           Debug.Log("First Time Opening");
            PlayerPrefs.SetInt("FIRSTTIMEOPENING2", 0);
            // Hides objects 2–5; UpdateButtons below shows them again for any upgrade already
            // loaded as bought.
            setButtonsInactive();

        }
        else
        {
            Debug.Log("NOT First Time Opening");
        }
        // UpdateButtons runs after this, so its SetActive calls decide the final visibility of
        // objects 2–5.
        checkButtonStatus();
        // Sets every button from the loaded flags, so a launch shows what was bought.
        UpdateButtons();
    }
    /// <summary>
    /// Tries each purchase from 1 to 5 in turn. Each step acts only when its flag is false, and it
    /// rechecks buttonscr.currency after the previous step's CheckCurrentUpgrades call.
    /// </summary>
    private void checkUpgradesOnStart()

    {
        Upgrade1();
        Upgrade2();
        Upgrade3();
        Upgrade4();
        Upgrade5();
    }


    // Update is called once per frame
    void Update()
    {
        frames++;
    }

    /// <summary>
    /// Clears the in-memory flags and hides objects 2–5 without writing PlayerPrefs, so the stored
    /// flags change only at the next SaveUpgradeStatus.
    /// </summary>
    public void Reseter()
    {
        upgrade1 = false;
        upgrade2 = false;
        upgrade3 = false;
        upgrade4 = false;
        upgrade5 = false;
        setButtonsInactive();


    }

    /// <summary>
    /// Shows the objects whose upac value is exactly 1; any other value leaves that object as it is
    /// rather than hiding it.
    /// </summary>
    void checkButtonStatus()
    {
        if (upac2 == 1)

        {
            upgradebuttonobj2.SetActive(true);
        }

        if (upac3 == 1)
        {
            upgradebuttonobj3.SetActive(true);
        }

        if (upac4 == 1)
        {
            upgradebuttonobj4.SetActive(true);
        }

        if (upac5 == 1)
        {
            upgradebuttonobj5.SetActive(true);
        }
    }

    /// <summary>
    /// Button object 1 is not touched here, so the first upgrade stays visible.
    /// </summary>
    void setButtonsInactive()

    {
        upgradebuttonobj2.SetActive(false);
        upgradebuttonobj3.SetActive(false);
        upgradebuttonobj4.SetActive(false);
        upgradebuttonobj5.SetActive(false);

    }

    private void Upgrade1()
    {
        if (upgrade1 == false)
        {
            // The check is strictly greater, so 50 is the least currency that buys upgrade 1; the
            // later thresholds work the same way (120, 601, 1201, 2451).
            if (buttonscr.currency > 49)
            {
                buttonscr.upgrade1 = true;
                // buttonscr's flag is set before CheckCurrentUpgrades, so that call sees the new
                // purchase.
                buttonscr.CheckCurrentUpgrades();
                print("UpgradeButtoner works");
                upgrade1 = true;
                upgradebutton1.interactable = false;
                upgradebuttonobj2.SetActive(true);
                upac2 = 1;
                // Writes all five flags at once, so earlier purchases are stored again too.
                SaveUpgradeStatus();
                

            }
        }
    }

    private void Upgrade2()
    {

        if (upgrade2 == false)
        {
            if (buttonscr.currency > 119)
            {
                buttonscr.upgrade2 = true;
                buttonscr.CheckCurrentUpgrades();
                print("UpgradeButtoner2 works");
                upgrade2 = true;
                 upgradebutton2.interactable = false;
                upgradebuttonobj3.SetActive(true);
                upac3 = 1;
                SaveUpgradeStatus();
                

            }
        }
    }
    private void Upgrade3()
    {
        if (upgrade3 == false)
        {
            if (buttonscr.currency > 600)
            {
                buttonscr.upgrade3 = true;
                buttonscr.CheckCurrentUpgrades();
                print("UpgradeButtoner3 works");
                upgrade3 = true;
                upgradebutton3.interactable = false;
                upgradebuttonobj4.SetActive(true);
                upac4 = 1;
                SaveUpgradeStatus();
                

            }
        }
    }

    private void Upgrade4()
    {
        if (upgrade4 == false)
        {
            if (buttonscr.currency > 1200)
            {
                buttonscr.upgrade4 = true;
                buttonscr.CheckCurrentUpgrades();
                print("UpgradeButtoner4 works");
                upgrade4 = true;
                upgradebutton4.interactable = false;
                upgradebuttonobj5.SetActive(true);
                upac5 = 1;
                SaveUpgradeStatus();
                

            }
        }
    }
    private void Upgrade5()
    {
        // The last upgrade reveals no further button and sets no upac value.
        if (upgrade5 == false)
            if (buttonscr.currency > 2450)
            {
                buttonscr.upgrade5 = true;
                buttonscr.CheckCurrentUpgrades();
                print("UpgradeButtoner5 works");
                upgrade5 = true;
                upgradebutton5.interactable = false;
                SaveUpgradeStatus();
                
                
            }
    }

    /// <summary>
    /// Each bought upgrade disables its own button and shows the next object, while an unbought one
    /// leaves its button clickable and hides the next. For example, with upgrades 1 and 2 bought,
    /// buttons 1 and 2 are disabled, objects 2 and 3 are shown, and objects 4 and 5 are hidden.
    /// </summary>
    void UpdateButtons()
    {
        upgradebutton1.interactable = !upgrade1;
        upgradebuttonobj2.SetActive(upgrade1);

        upgradebutton2.interactable = !upgrade2;
        upgradebuttonobj3.SetActive(upgrade2);

        upgradebutton3.interactable = !upgrade3;
        upgradebuttonobj4.SetActive(upgrade3);

        upgradebutton4.interactable = !upgrade4;
        upgradebuttonobj5.SetActive(upgrade4);

        upgradebutton5.interactable = !upgrade5;
    }
    
    void SaveUpgradeStatus()
    {
        PlayerPrefs.SetInt("upgrade1", upgrade1 ? 1 : 0);
        PlayerPrefs.SetInt("upgrade2", upgrade2 ? 1 : 0);
        PlayerPrefs.SetInt("upgrade3", upgrade3 ? 1 : 0);
        PlayerPrefs.SetInt("upgrade4", upgrade4 ? 1 : 0);
        PlayerPrefs.SetInt("upgrade5", upgrade5 ? 1 : 0);        
        // Save writes the values to storage at once instead of waiting for the application to
        // quit.
        PlayerPrefs.Save();
    }

    void LoadUpgradeStatus()
    {
        // A missing key reads as 0, and any stored value other than 1 reads as false.
        upgrade1 = PlayerPrefs.GetInt("upgrade1", 0) == 1;
        upgrade2 = PlayerPrefs.GetInt("upgrade2", 0) == 1;
        upgrade3 = PlayerPrefs.GetInt("upgrade3", 0) == 1;
        upgrade4 = PlayerPrefs.GetInt("upgrade4", 0) == 1;
        upgrade5 = PlayerPrefs.GetInt("upgrade5", 0) == 1;
    }


}
