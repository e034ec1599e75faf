/*
 * Sells six tiers of automatic income through six buttons, each with its own price label and price
 * step. A purchase spends the currency held by the shared ButtonPress, increments that object's
 * tier count and raises the price. It then has ButtonPress recompute its per-second adders. Prices
 * persist under two PlayerPrefs key sets, "upgradeNprice" and "upgradeNpricep", and Start applies
 * LoadPrices last.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Automation : MonoBehaviour
{
    /// <summary>
    /// Shared game state: purchases read and change its currency and automation counts directly,
    /// and call its display and CheckCurrentAutomations.
    /// </summary>
    public ButtonPress buttonscr;
    [Header("Auto1")]
    public Button upgradebutton1;
    public Text upgrade1price;
    /// <summary>
    /// Current cost of tier 1 as a whole number; the Text above shows it with a leading dollar
    /// sign, and the other tiers follow the same pattern.
    /// </summary>
    public int upgrade1priceprice;
    /// <summary>
    /// Local purchase count; FirstSet zeroes it and each purchase increments it, but it is never
    /// saved or read back.
    /// </summary>
    public int auto1;
    [Header("Auto2")]
    public Button upgradebutton2;
    public Text upgrade2price;
    public int upgrade2priceprice;
    public int auto2;
    [Header("Auto3")]
    public Button upgradebutton3;
    public Text upgrade3price;
    public int upgrade3priceprice;
    public int auto3;
    [Header("Auto4")]
    public Button upgradebutton4;
    public Text upgrade4price;
    public int upgrade4priceprice;
    public int auto4;
    [Header("Auto5")]
    public Button upgradebutton5;
    public Text upgrade5price;
    public int upgrade5priceprice;
    public int auto5;
    [Header("Auto6")]
    public Button upgradebutton6;
    public Text upgrade6price;
    public int upgrade6priceprice;
    public int auto6;

    // Start is called before the first frame update
    void Start()
    {

        // GetInt returns the default 1 while the key has never been written, so this branch runs
        // only until the flag is set to 0 here.
        if (PlayerPrefs.GetInt("FIRSTTIMEOPENING2", 1) == 1) {
            Debug.Log("First Time Opening");
            PlayerPrefs.SetInt("FIRSTTIMEOPENING2", 0);
            FirstSet();
        }else //retreives data for this new page that keeps track of all things loaded/check points resets
        {
            Debug.Log("NOT First Time Opening");
            // Each read passes the field's current value as the fallback, so a missing key keeps
            // the value set in the Inspector.
            upgrade1priceprice = PlayerPrefs.GetInt("upgrade1price", upgrade1priceprice);
            upgrade1price.text = "$" + upgrade1priceprice.ToString();
            upgrade2priceprice = PlayerPrefs.GetInt("upgrade2price", upgrade2priceprice);
            upgrade2price.text = "$" + upgrade2priceprice.ToString();
            upgrade3priceprice = PlayerPrefs.GetInt("upgrade3price", upgrade3priceprice);
            upgrade3price.text = "$" + upgrade3priceprice.ToString();
            upgrade4priceprice = PlayerPrefs.GetInt("upgrade4price", upgrade4priceprice);
            upgrade4price.text = "$" + upgrade4priceprice.ToString();
            upgrade5priceprice = PlayerPrefs.GetInt("upgrade5price", upgrade5priceprice);
            upgrade5price.text = "$" + upgrade5priceprice.ToString();
            upgrade6priceprice = PlayerPrefs.GetInt("upgrade6price", upgrade6priceprice);
            upgrade6price.text = "$" + upgrade6priceprice.ToString();
            print(upgrade3price.text);
        }
        // Each button gets its purchase handler once per Start, and the handler runs on every
        // click after that.
        upgradebutton1.onClick.AddListener(Auto1);
        upgradebutton2.onClick.AddListener(Auto2);
        upgradebutton3.onClick.AddListener(Auto3);
        upgradebutton4.onClick.AddListener(Auto4);
        upgradebutton5.onClick.AddListener(Auto5);
        upgradebutton6.onClick.AddListener(Auto6);
        // Runs after both branches, so the prices from the "pricep" keys, or the starting-price
        // defaults, replace whatever the branch above loaded.
        LoadPrices();

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Sets each tier's starting price and saves it under the "upgradeNprice" key and, through
    /// SavePrices, under the "pricep" keys that LoadPrices reads. It does not clear ButtonPress's
    /// own counts.
    /// </summary>
    private void FirstSet() {
        upgrade1price.text = "$" + "50";
        upgrade1priceprice = 50;
        PlayerPrefs.SetInt("upgrade1price", upgrade1priceprice);
        auto1 = 0;

        upgrade2price.text = "$" + "120";
        upgrade2priceprice = 120;
        PlayerPrefs.SetInt("upgrade2price", upgrade2priceprice);
        auto2 = 0;

        upgrade3price.text = "$" + "500";
        upgrade3priceprice = 500;
        PlayerPrefs.SetInt("upgrade3price", upgrade3priceprice);
        auto3 = 0;

        upgrade4price.text = "$" + "1230";
        upgrade4priceprice = 1230;
        PlayerPrefs.SetInt("upgrade4price", upgrade4priceprice);
        auto4 = 0;

        upgrade5price.text = "$" + "2470";
        upgrade5priceprice = 2470;
        PlayerPrefs.SetInt("upgrade5price", upgrade5priceprice);
        auto5 = 0;

        upgrade6price.text = "$" + "10000";
        upgrade6priceprice = 10000;
        PlayerPrefs.SetInt("upgrade6price", upgrade6priceprice);
        auto6 = 0;
        SavePrices();
    }

    /// <summary>
    /// Unity also calls a method named Reset in the editor when the component is added or reset, so
    /// this runs there too.
    /// </summary>
    public void Reset()
    {
        FirstSet();
    }

    /// <summary>
    /// Buys one tier-1 automation; with currency 80 and price 50, currency drops to 30,
    /// ButtonPress.auto1 goes from 0 to 1, the price becomes 60, and the tier then adds 0.5 per
    /// second.
    /// </summary>
    private void Auto1() {
        // Strictly greater: with currency exactly equal to the price nothing is bought and nothing
        // is saved.
        if (buttonscr.currency > upgrade1priceprice)
        {
            buttonscr.currency = buttonscr.currency - upgrade1priceprice;
            // display also writes the reduced currency to PlayerPrefs, so the spend is stored
            // before the count changes.
            buttonscr.display();
            // The owned count that pays out is ButtonPress.auto1. The local auto1 is a duplicate.
            buttonscr.auto1++;
            upgrade1priceprice += 10;
            upgrade1price.text = "$" + (upgrade1priceprice).ToString();
            PlayerPrefs.SetInt("upgrade1price", upgrade1priceprice);
            // Recomputes the adder from the new count so the one-second income loop in ButtonPress
            // pays for it on its next tick.
            buttonscr.CheckCurrentAutomations();
            print("UpgradeButtoner works");
            auto1++;
            // Saves ButtonPress's count, the one that pays out, under the "auto1" key.
            PlayerPrefs.SetInt("auto1", buttonscr.auto1);
            SavePrices();
        }
        
    }

    /// <summary>
    /// Same steps as Auto1 with a price step of 25; the later tiers step by 50, 100, 250 and 750.
    /// </summary>
    private void Auto2() {
        if (buttonscr.currency > upgrade2priceprice)
        {
            print(upgrade2priceprice);
            buttonscr.currency = buttonscr.currency - upgrade2priceprice;
            print(upgrade2priceprice);
            buttonscr.display();
            buttonscr.auto2++;
            upgrade2priceprice += 25;
            upgrade2price.text = "$" + upgrade2priceprice.ToString();
            PlayerPrefs.SetInt("upgrade2price", upgrade2priceprice);
            buttonscr.CheckCurrentAutomations();
            print("UpgradeButtoner2 works");
            auto2++;
            PlayerPrefs.SetInt("auto2", buttonscr.auto2);
            SavePrices();
        }
        
    }

    private void Auto3() {
        if (buttonscr.currency > upgrade3priceprice)
        {
            print(upgrade3priceprice);
            buttonscr.currency = buttonscr.currency - upgrade3priceprice;
            print(upgrade3priceprice);
            buttonscr.display();
            buttonscr.auto3 = buttonscr.auto3 + 1;
            upgrade3priceprice += 50;
            upgrade3price.text = "$" + upgrade3priceprice.ToString();
            PlayerPrefs.SetInt("upgrade3price", upgrade3priceprice);
            // Tier 3 pays 5 per owned unit per second once this recomputes its adder.
            buttonscr.CheckCurrentAutomations();
            print("UpgradeButtoner3 works");
            auto3++;
            PlayerPrefs.SetInt("auto3", buttonscr.auto3);
            SavePrices();
        }
        
    }

    private void Auto4() {
        if (buttonscr.currency > upgrade4priceprice)
        {
            print(upgrade4priceprice);
            buttonscr.currency = buttonscr.currency - upgrade4priceprice;
            print(upgrade4priceprice);
            buttonscr.display();
            buttonscr.auto4 = buttonscr.auto4 + 1;
            upgrade4priceprice += 100;
            upgrade4price.text = "$" + upgrade4priceprice.ToString();
            PlayerPrefs.SetInt("upgrade4price", upgrade4priceprice);
            buttonscr.CheckCurrentAutomations();
            print("UpgradeButtoner4 works");
            auto4++;
            // CheckCurrentAutomations saves counts only for tiers 1 to 3, so for tiers 4 to 6 this
            // line is what keeps the purchase across launches.
            PlayerPrefs.SetInt("auto4", buttonscr.auto4);
            SavePrices();
        }
        
    }

    private void Auto5() {
        if (buttonscr.currency > upgrade5priceprice)
        {
            print(upgrade5priceprice);
            buttonscr.currency = buttonscr.currency - upgrade5priceprice;
            print(upgrade5priceprice);
            buttonscr.display();
            buttonscr.auto5 = buttonscr.auto5 + 1;
            upgrade5priceprice += 250;
            upgrade5price.text = "$" + upgrade5priceprice.ToString();
            PlayerPrefs.SetInt("upgrade5price", upgrade5priceprice);
            buttonscr.CheckCurrentAutomations();
            print("UpgradeButtoner5 works");

            auto5++;
            PlayerPrefs.SetInt("auto5", buttonscr.auto5);
            SavePrices();
        }
        
    }

    /// <summary>
    /// Most expensive tier: starts at 10000, rises by 750 per purchase and pays 500 per unit per
    /// second.
    /// </summary>
    private void Auto6() {
        if (buttonscr.currency > upgrade6priceprice)
        {
            print(upgrade6priceprice);
            buttonscr.currency = buttonscr.currency - upgrade6priceprice;
            print(upgrade6priceprice);
            buttonscr.display();
            buttonscr.auto6 = buttonscr.auto6 + 1;
            upgrade6priceprice += 750;
            upgrade6price.text = "$" + upgrade6priceprice.ToString();
            PlayerPrefs.SetInt("upgrade6price", upgrade6priceprice);
            buttonscr.CheckCurrentAutomations();
            print("UpgradeButtoner6 works");
            auto6++;
            PlayerPrefs.SetInt("auto6", buttonscr.auto6);
            SavePrices();
        }
        
    }
    /// <summary>
    /// Writes the key set that LoadPrices reads; it runs after every purchase and from FirstSet, so
    /// both key sets hold the same prices.
    /// </summary>
    private void SavePrices() {
        PlayerPrefs.SetInt("upgrade1pricep", upgrade1priceprice);
        PlayerPrefs.SetInt("upgrade2pricep", upgrade2priceprice);
        PlayerPrefs.SetInt("upgrade3pricep", upgrade3priceprice);
        PlayerPrefs.SetInt("upgrade4pricep", upgrade4priceprice);
        PlayerPrefs.SetInt("upgrade5pricep", upgrade5priceprice);
        PlayerPrefs.SetInt("upgrade6pricep", upgrade6priceprice);
    }
    /// <summary>
    /// Fallbacks equal FirstSet's starting prices, so a key that was never written yields the
    /// starting cost.
    /// </summary>
    private void LoadPrices() {
        upgrade1priceprice = PlayerPrefs.GetInt("upgrade1pricep", 50);
        upgrade2priceprice = PlayerPrefs.GetInt("upgrade2pricep", 120);
        upgrade3priceprice = PlayerPrefs.GetInt("upgrade3pricep", 500);
        upgrade4priceprice = PlayerPrefs.GetInt("upgrade4pricep", 1230);
        upgrade5priceprice = PlayerPrefs.GetInt("upgrade5pricep", 2470);
        upgrade6priceprice = PlayerPrefs.GetInt("upgrade6pricep", 10000);
        // Labels refresh after all fields load, so each shows the price the purchase handlers
        // compare against.
        upgrade1price.text = "$" + upgrade1priceprice.ToString();
        upgrade2price.text = "$" + upgrade2priceprice.ToString();
        upgrade3price.text = "$" + upgrade3priceprice.ToString();
        upgrade4price.text = "$" + upgrade4priceprice.ToString();
        upgrade5price.text = "$" + upgrade5priceprice.ToString();
        upgrade6price.text = "$" + upgrade6priceprice.ToString();
    }
}
