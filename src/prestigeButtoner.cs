/*
 * Runs the prestige screen: while currency is above 100000 the reset button is offered, and
 * pressing it turns currency into prestige points at 100000 per point and wipes progress through
 * the upgrade and automation scripts. Buttons two to five each need a point threshold; unlocking
 * one sets its flag on the currency script, disables its button, reveals the next button and saves
 * all five flags to PlayerPrefs. The flags are reloaded in Start after the listeners are attached.
 */
using UnityEngine;
using UnityEngine.UI;

public class prestigeButtoner : MonoBehaviour
{
    /// <summary>
    /// Holds the currency and the prestige flags these buttons set.
    /// </summary>
    public ButtonPress buttonscr;
    public Button resetbutton;
    /// <summary>
    /// Prestige points; set to 1 in Start and replaced, not added to, on each reset.
    /// </summary>
    public float prescurrency;
    public Button prestigebutton1, prestigebutton2, prestigebutton3, prestigebutton4, prestigebutton5;
    public Automation Automation;
    public UpgradeButtoner upgrade;
    public Text silly;
    /// <summary>
    /// Set to 1 when currency passes 100000, and back to 0 when it is under the line.
    /// </summary>
    public int press;
    public GameObject prestigebuttonobj1, prestigebuttonobj2, prestigebuttonobj3, prestigebuttonobj4, prestigebuttonobj5;
    [Header("No Cheating")]
    public bool prestige1, prestige2, prestige3, prestige4, prestige5;

    void Start()
    {
        prestigebutton1.onClick.AddListener(prestiges1);
        prestigebutton2.onClick.AddListener(prestiges2);
        prestigebutton3.onClick.AddListener(prestiges3);
        prestigebutton4.onClick.AddListener(prestiges4);
        prestigebutton5.onClick.AddListener(prestiges5);
        // The reset button runs calc, which computes points and then clears progress.
        resetbutton.onClick.AddListener(calc);
        prescurrency =1;
        LoadprestigeStatus();
    }

    void Update()
    {
        if (buttonscr.currency > 100000)
        {
            // Example: currency 250000 shows $250K = 1P$ until a reset sets the points.
            silly.text = "$"+ (buttonscr.currency / 1000).ToString() + "K = " + prescurrency.ToString () + "P$";
            // The reset button is enabled once on each crossing. The else branch disables it
            // again every frame.
            if (press == 0)
            {
                resetbutton.interactable = true;
                print("bad");
            }
            press = 1;
        }

        else
        {
            // Below the line the label shows the fixed rate rather than the live amount.
            silly.text = "$100K = 1P$";
            resetbutton.interactable = false;
            press = 0;
        }
    }
    
    void calc()
    {
        print("yesyes");
        // Points must be taken from currency before ResetProgress sets it to zero.
        prescurrency = buttonscr.currency /100000;
        ResetProgress();
    }

    void ResetProgress()
    {
        // Zeroing currency drops it under 100000, so the next Update disables the reset button and
        // sets press back to 0.
        buttonscr.currency = 0;
        upgrade.Reseter();
        this.Automation.Reset();
    }

    void prestiges1()
    {
        // Unlike the other tiers, this branch sets brick and saves through the currency script
        // without changing prestige1 or any button.
        if (!prestige1 && prescurrency > 1)
        {
            buttonscr.brick = 1;
            buttonscr.saveBricked();
        }
    }

    void prestiges2()
    {
        // Thresholds rise across the tiers: 119, 600, 1200 and 2450 points, each of which must be
        // strictly exceeded.
        if (!prestige2 && prescurrency > 119)
        {
            buttonscr.prestige2 = true;
            buttonscr.CheckCurrentUpgrades();
            print("prestigeButtoner2 works");
            prestige2 = true;
            prestigebutton2.interactable = false;
            // Reveals the next tier's button; prestiges5 has no next one to show.
            prestigebuttonobj3.SetActive(true);
            // Writes all five flags at once, so earlier unlocks are saved again with their current
            // values.
            SaveprestigeStatus();
        }
    }

    void prestiges3()
    {
        if (!prestige3 && prescurrency > 600)
        {
            buttonscr.prestige3 = true;
            buttonscr.CheckCurrentUpgrades();
            print("prestigeButtoner3 works");
            prestige3 = true;
            prestigebutton3.interactable = false;
            prestigebuttonobj4.SetActive(true);
            SaveprestigeStatus();
        }
    }

    void prestiges4()
    {
        if (!prestige4 && prescurrency > 1200)
        {
            buttonscr.prestige4 = true;
            buttonscr.CheckCurrentUpgrades();
            print("prestigeButtoner4 works");
            prestige4 = true;
            prestigebutton4.interactable = false;
            prestigebuttonobj5.SetActive(true);
            SaveprestigeStatus();
        }
    }

    void prestiges5()
    {
        if (!prestige5 && prescurrency > 2450)
        {
            buttonscr.prestige5 = true;
            buttonscr.CheckCurrentUpgrades();
            print("prestigeButtoner5 works");
            prestige5 = true;
            prestigebutton5.interactable = false;
            SaveprestigeStatus();
        }
    }

    void UpdateButtons()
    {
        prestigebutton1.interactable = !prestige1;
        prestigebuttonobj2.SetActive(prestige1);
        prestigebutton2.interactable = !prestige2;
        prestigebuttonobj3.SetActive(prestige2);
        prestigebutton3.interactable = !prestige3;
        prestigebuttonobj4.SetActive(prestige3);
        prestigebutton4.interactable = !prestige4;
        prestigebuttonobj5.SetActive(prestige4);
        prestigebutton5.interactable = !prestige5;
    }

    private void SaveprestigeStatus()
    {
        PlayerPrefs.SetInt("prestige1", prestige1 ? 1 : 0);
        PlayerPrefs.SetInt("prestige2", prestige2 ? 1 : 0);
        PlayerPrefs.SetInt("prestige3", prestige3 ? 1 : 0);
        PlayerPrefs.SetInt("prestige4", prestige4 ? 1 : 0);
        PlayerPrefs.SetInt("prestige5", prestige5 ? 1 : 0);
        PlayerPrefs.Save();
    }

    private void LoadprestigeStatus()
    {
        prestige1 = PlayerPrefs.GetInt("prestige1", 0) == 1;
        prestige2 = PlayerPrefs.GetInt("prestige2", 0) == 1;
        prestige3 = PlayerPrefs.GetInt("prestige3", 0) == 1;
        prestige4 = PlayerPrefs.GetInt("prestige4", 0) == 1;
        prestige5 = PlayerPrefs.GetInt("prestige5", 0) == 1;
    }
}
