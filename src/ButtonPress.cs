using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class ButtonPress : MonoBehaviour {
    [Header("Objects")]
    public Text counter; //currency counter
    public Button button; //button object for press
    [Header("Numbers")]
    public string pre; //prefix for addresing 1000+ numbers (ex: 1000 = K)
    public float currency; //total currency
    public float num; //for addressing 1000+ numbers
    public float add; //additive
    [Header("UpgradeChecks")]
    public bool upgrade1; //check if upgrade has been loaded# when returning
    public bool upgradeds; //check if upgrade has been loaded# when returning
    public bool upgrade2; //check if upgrade has been loaded# when returning
    public bool upgradedsi; //check if upgrade has been loaded# when returning
    public bool upgrade3; //check if upgrade has been loaded# when returning
    public bool upgrade3ds; //check if upgrade has been loaded# when returning
    public bool upgrade4; //check if upgrade has been loaded# when returning
    public bool upgrade4ds; //check if upgrade has been loaded# when returning
    public bool upgrade5; //check if upgrade has been loaded# when returning
    public bool upgrade5ds; //check if upgrade has been loaded# when returning
    [Header("PrestigeChecks")]
    public bool prestige1; //check if upgrade has been loaded# when returning
    public bool prestigeds; //check if upgrade has been loaded# when returning
    public bool prestige2; //check if upgrade has been loaded# when returning
    public bool prestigedsi; //check if upgrade has been loaded# when returning
    public bool prestige3; //check if upgrade has been loaded# when returning
    public bool prestige3ds; //check if upgrade has been loaded# when returning
    public bool prestige4; //check if upgrade has been loaded# when returning
    public bool prestige4ds; //check if upgrade has been loaded# when returning
    public bool prestige5; //check if upgrade has been loaded# when returning
    public bool prestige5ds; //check if upgrade has been loaded# when returning
    [Header("AutomationChecks")]
    public int auto1; //check if automation has been loaded#
    public float auto1adder; //check automations value
    public int auto2; //check if automation has been loaded#
    public float auto2adder; //check automations value
    public int auto3; //check if automation has been loaded#
    public float auto3adder; //check automations value
    public int auto4; //check if automation has been loaded#
    public float auto4adder; //check automations value
    public int auto5; //check if automation has been loaded#
    public float auto5adder; //check automations value
    public int auto6; //check if automation has been loaded#
    public float auto6adder; //check automations value
    public int brick;
    [Header("Settings")]
    public int vibrate;
    public Slider Slider;

    //Initialization///////////////////////////////////////////////////////////
    public void Start () {//start of the game
        // This is the same key ApplicationController checks. Only the first script to run on a
        // fresh install takes this branch.
        if (PlayerPrefs.GetInt("FIRSTTIMEOPENING", 1) == 1) {
            Debug.Log("First Time Opening");
            PlayerPrefs.SetInt("FIRSTTIMEOPENING", 0);
            vibrate = 1;
            Slider.value = vibrate;
        }else //retreives data for this new page that keeps track of all things loaded/check points resets
        {
            Debug.Log("NOT First Time Opening");
            vibrate = PlayerPrefs.GetInt("vibrate", 1); //the saved setting, on until it is turned off
            Slider.value = vibrate;
        }
        counter.text = "0"; //initilize bank start
        currency = 0;   //initilize bank start
        button.onClick.AddListener(OnButtonPress); //tracks button pressing event
        // The balance is stored as a float under "veryimportant". If the key is missing it loads
        // as 0.
        currency = PlayerPrefs.GetFloat("veryimportant");//Initilization of number for bank
        add = PlayerPrefs.GetFloat("add", 1);//add value, +1 until an upgrade is bought
        auto1 = PlayerPrefs.GetInt("auto1", auto1); //retrieves info after closing automations
        auto2 = PlayerPrefs.GetInt("auto2", auto2); 
        auto3 = PlayerPrefs.GetInt("auto3", auto3);
        auto4 = PlayerPrefs.GetInt("auto4", auto4);
        auto5 = PlayerPrefs.GetInt("auto5", auto5);
        auto6 = PlayerPrefs.GetInt("auto6", auto6);
        // Each upgrade flag is saved as 1 or 0, and a missing key counts as not bought.
        upgrade1 = (PlayerPrefs.GetInt("upgrade1", 0)) == 1;    //retrieves info after closing upgrade, same for all (1)
        upgradeds = (PlayerPrefs.GetInt("upgradeds", 0)) == 1;  //retrieves info after closing upgrade, same for all (1ds)
        upgrade2 = (PlayerPrefs.GetInt("upgrade2", 0)) == 1;    //retrieves info after closing upgrade, same for all (2)
        upgradedsi = (PlayerPrefs.GetInt("upgradedsi", 0)) == 1;//retrieves info after closing upgrade, same for all (2ds)
        upgrade3 = (PlayerPrefs.GetInt("upgrade3",0)) == 1;     //retrieves info after closing upgrade, same for all (3)
        upgrade3ds = (PlayerPrefs.GetInt("upgrade3ds",0)) == 1; //retrieves info after closing upgrade, same for all (3ds)
        upgrade4 = (PlayerPrefs.GetInt("upgrade4", 0)) == 1;    //retrieves info after closing upgrade, same for all (4)
        upgrade4ds = (PlayerPrefs.GetInt("upgrade4ds", 0)) == 1;//retrieves info after closing upgrade, same for all (4ds)
        upgrade5 = (PlayerPrefs.GetInt("upgrade5", 0)) == 1;    //retrieves info after closing upgrade, same for all (5)
        upgrade5ds = (PlayerPrefs.GetInt("upgrade5ds", 0)) == 1;//retrieves info after closing upgrade, same for all (5ds)
        // This second set of reads gives the same results as the block above.
        upgrade1 = (PlayerPrefs.GetInt("upgrade1", 0)) == 1;    //same as above
        upgradeds = (PlayerPrefs.GetInt("upgradeds", 0)) == 1;  
        upgrade2 = (PlayerPrefs.GetInt("upgrade2", 0)) == 1;    
        upgradedsi = (PlayerPrefs.GetInt("upgradedsi", 0)) == 1;
        upgrade3 = (PlayerPrefs.GetInt("upgrade3",0)) == 1;     
        upgrade3ds = (PlayerPrefs.GetInt("upgrade3ds",0)) == 1; 
        upgrade4 = (PlayerPrefs.GetInt("upgrade4", 0)) == 1;    
        upgrade4ds = (PlayerPrefs.GetInt("upgrade4ds", 0)) == 1;
        upgrade5 = (PlayerPrefs.GetInt("upgrade5", 0)) == 1;    
        upgrade5ds = (PlayerPrefs.GetInt("upgrade5ds", 0)) == 1;
        // If brick is loaded as 1, Update reloads SampleScene every frame until the saved value
        // changes.
        brick=PlayerPrefs.GetInt("brick");
        display(); //display
        // CheckCurrentUpgrades runs before the first tick. Upgrades already applied are saved with
        // their "ds" flags and add, so their cost is not taken again.
        CheckCurrentUpgrades(); //call funtion to add upgrades to total currency
        CheckCurrentAutomations(); // call funtion to add automations to total currency
        // Only one income loop should run. Calling Start again would start a second loop and
        // double the income.
        StartCoroutine(BabyRobot()); //call first automation funtion to run
    }

    public void Update()
    {
        // This runs every frame. As long as brick stays 1, the scene keeps reloading.
        if (brick == 1)//Keeps track of brick breaking, changes scenes when broken/prestiged
        {
            SceneManager.LoadScene("SampleScene");
        }
    }

    //Funtions for settings
    //turns on vibration
    public void VibrationOn()
    {
        vibrate = 1;
        PlayerPrefs.SetInt("vibrate", vibrate);
    }
    //turns off vibtation
    public void VibrationOff()
    {
        vibrate = 0;
        PlayerPrefs.SetInt("vibrate", vibrate);
    }


    //function when button is pressed to give addititve per click
    public void OnButtonPress() {
        if (vibrate == 1) Handheld.Vibrate(); //vibrates while the setting is on
        currency = currency + add;
        display();
    }

    //Save data for when prestige brick is broken
    public void saveBricked()
    {
        PlayerPrefs.SetInt("brick", brick);
    }

    //Display text
    public void display()
    {
        numcheck();
        // Every display call saves the balance, so each click and each one-second tick writes to
        // PlayerPrefs.
        PlayerPrefs.SetFloat("veryimportant", currency);
        if (pre == "")
        {
            counter.text = currency.ToString();
        }else if (pre == "K")
        {
            // In K mode the text is currency divided by 1000, unrounded. For example 1500 shows as
            // "1.5K".
            num = currency / 1000;
            counter.text = num.ToString() + "K";
        }
        else
        {
            counter.text = currency.ToString();
        }
    }

    //check number to add more prefixes
    public void numcheck()
    {
        // Between 999 and 1000 the prefix keeps its previous value. Values of 999 or less only
        // reset it when below 999.
        if (currency > 999 && pre == "")
        {
            pre = "K";
        }else if (currency < 999)
        {
            pre = "";
        }
    }

  


    //Retrieve data on upgrade purchases for initialization the first time
    public void CheckCurrentUpgrades(){ 
        // Only one branch of this chain runs per call. Each branch charges a fixed cost, applies
        // its multiplier once, and sets the matching "ds" flag so it won't apply again.
        if (upgrade1 == false)
        {
            add = 1;
        }
        else
        {
            if (upgrade1 == true && upgradeds == false && upgrade2 == false && upgradedsi == false)
            {
                currency = currency - 50;
                display();
                add = add * 2;
                upgradeds = true;
            }
            else
            {
                if (upgrade1 == true && upgradeds == true && upgrade2 == true && upgradedsi == false)
                {
                    currency = currency - 120;
                    display();
                    add = add * 5;
                    upgradedsi = true;
                }
                else
                {
                    if (upgrade2 == true && upgradedsi == true && upgrade3 == true && upgrade3ds == false)
                    {
                        currency = currency - 600;
                        display();
                        // Tier 3 adds a flat 20 instead of multiplying. For example, an add of 10
                        // becomes 30.
                        add = add + 20;
                        upgrade3ds = true;
                    }
                    else
                    {
                        if (upgrade4 == true && upgrade4ds == false)
                        {
                            currency = currency - 1200;
                            display();
                            // An add of 20 becomes 30 here.
                            add = add * 1.5f;
                            upgrade4ds = true;
                        }
                        else
                        {
                            if (upgrade5 == true && upgrade5ds == false)
                            {
                                currency = currency - 2450;
                                display();
                                add = add * 2;
                                upgrade5ds = true;
                            
                            }
                        }
                    }
                }
            }
        }
        saveupgrades(); //keeps the applied flags and add for the next launch
    }

    public void CheckCurrentAutomations(){ // (same as above but for automations)

        // Only tiers 1 to 3 are saved here. Tiers 4 to 6 rely on the saves in Automation.
        PlayerPrefs.SetInt("auto1", auto1);
        // When a count is 0, its adder keeps its old value instead of being reset.
        if (auto1 > 0)
        {
            // Per-second rates per owned earner are 0.5, 1, 5, 20, 100 and 500. For example, 3 of
            // tier 1 plus 2 of tier 3 give 1.5 + 10 = 11.5 per second.
            auto1adder = auto1 * 0.5f;
        }

        PlayerPrefs.SetInt("auto2", auto2);
        if (auto2 > 0)
        {
            auto2adder = auto2 * 1;
        }

        PlayerPrefs.SetInt("auto3", auto3);
        if (auto3 > 0)
        {
            auto3adder = auto3 * 5;
        }

        if (auto4 > 0)
        {
            auto4adder = auto4 * 20;
        }

        if (auto5 > 0)
        {
            auto5adder = auto5 * 100;
        }

        if (auto6 > 0)
        {
            auto6adder = auto6 * 500;
        }

    }


    //Funtion for repeating of auto clicker/robotsssssss :V
    IEnumerator BabyRobot(){
            while (true)
            {
                // The wait uses scaled time, so pausing the time scale stops income.
                yield return new WaitForSeconds(1);
                currency = currency + auto1adder + auto2adder + auto3adder + auto4adder + auto5adder + auto6adder;
                display();
            }
    }


    //save editing these things
    private void saveupgrades()
    {
        PlayerPrefs.SetInt("upgrade1", upgrade1 ? 1 : 0);   //program that overwrites data, same for all upgrades+ dsi (2ds) etc...
        PlayerPrefs.SetInt("upgradeds", upgradeds ? 1 : 0);
        PlayerPrefs.SetInt("upgrade2", upgrade2 ? 1 : 0);
        PlayerPrefs.SetInt("upgradedsi", upgradedsi ? 1 : 0);
        PlayerPrefs.SetInt("upgrade3", upgrade3 ? 1 : 0);
        PlayerPrefs.SetInt("upgrade3ds", upgrade3ds ? 1 : 0);
        PlayerPrefs.SetInt("upgrade4", upgrade4 ? 1 : 0);
        PlayerPrefs.SetInt("upgrade4ds", upgrade4ds ? 1 : 0);
        PlayerPrefs.SetInt("upgrade5", upgrade5 ? 1 : 0);
        PlayerPrefs.SetInt("upgrade5ds", upgrade5ds ? 1 : 0);
        PlayerPrefs.SetFloat("add", add);
    }


}
