/*
 * Drives the clicker's main-game scene through button clicks and timed frame steps, then checks
 * balances, prices, displayed text and which buttons are shown or usable. Launch seeds the saved
 * balance before the scene is built, and Relaunch rebuilds the scene over the same PlayerPrefs, so
 * saved state can be checked after a restart. The worked numbers in the asserts pin down the
 * game's rules: one coin per click at first, $50 then $60 for the first earner, tier costs, K
 * formatting and the prestige thresholds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ClickerTests : EngineTest
{
    /// <summary>
    /// Relaunch replaces this, so later clicks reach the rebuilt scene and not the one from before
    /// the restart.
    /// </summary>
    Scenes.MainGame game;

    /// <summary>Starts the main game with a saved balance.</summary>
    void Launch(float balance = 0)
    {
        // The game reads its balance from this PlayerPrefs key, so setting it before the build
        // seeds the starting amount. The 0.25 s step lets the scene start up before any click.
        PlayerPrefs.SetFloat("veryimportant", balance);
        game = Scenes.BuildMainGame();
        Host.Step(0.25f);
    }

    /// <summary>Closes the game and starts it again; PlayerPrefs are kept.</summary>
    void Relaunch()
    {
        Host.Restart();
        game = Scenes.BuildMainGame();
        Host.Step(0.25f);
    }

    static void Click(Button button, int times = 1)
    {
        for (int i = 0; i < times; i++) Host.Click(button);
    }

    [Fact]
    public void ClickingTheCoinAddsTheClickValueShownInKAndKeptOnRestart()
    {
        // 1499 plus one click worth 1 is 1500, which the counter shows as 1.5K, and the same text
        // must come back after the restart.
        Launch(1499);
        Click(game.bank.button);
        Assert.Equal("1.5K", game.bank.counter.text);

        Relaunch();
        Assert.Equal("1.5K", game.bank.counter.text);
    }

    [Fact]
    public void KDisplayStartsAbove999AndEndsBelow999()
    {
        // 998 + 1 = 999 is still shown plainly, and 1000 is the first amount shown in K.
        Launch(998);
        Click(game.bank.button);
        Assert.Equal("999", game.bank.counter.text);
        Click(game.bank.button);
        Assert.Equal("1K", game.bank.counter.text);

        // 49 more clicks give 1049. The $50 earner leaves 999, which stays in K form as 0.999K.
        // The $60 earner then leaves 939, and the plain form returns.
        Click(game.bank.button, 49);
        Click(game.automation.upgradebutton1);
        Assert.Equal("0.999K", game.bank.counter.text);
        Click(game.automation.upgradebutton1);
        Assert.Equal("939", game.bank.counter.text);
    }

    [Fact]
    public void EarnersPayEachGameSecond()
    {
        Launch(2000);
        Click(game.automation.upgradebutton1, 3);
        Click(game.automation.upgradebutton3, 2);
        var before = game.bank.currency;
        Host.Step(1);

        // Three first-tier and two third-tier earners together are expected to add exactly 11.5 in
        // one game second.
        Assert.Equal(before + 11.5f, game.bank.currency);
    }

    [Fact]
    public void AutomationTakesItsPriceRaisesItAndAddsAnEarner()
    {
        Launch(100);
        Click(game.automation.upgradebutton1);
        Assert.Equal(50, game.bank.currency);
        Assert.Equal("$60", game.automation.upgrade1price.text);
        Assert.Equal(1, game.bank.auto1);

        // At 50 against the new $60 price this click must fail, leaving the balance and the count
        // unchanged.
        Click(game.automation.upgradebutton1);
        Assert.Equal(50, game.bank.currency);
        Assert.Equal(1, game.bank.auto1);
    }

    [Fact]
    public void PriceChecksAreStrict()
    {
        Launch(50);
        // Exactly 50 against the $50 price is refused here, yet upgrade 1 is bought with exactly
        // 50, leaving 0. Only the automation check needs more than the price.
        Click(game.automation.upgradebutton1);
        Assert.Equal(0, game.bank.auto1);

        Click(game.upgrades.upgradebutton1);
        Assert.Equal(0, game.bank.currency);
        Assert.Equal(2, game.bank.add);
    }

    [Fact]
    public void UpgradeTakesItsCostMultipliesTheClickAndShowsTheNextTierAlsoAfterARestart()
    {
        Launch(100);
        Assert.False(game.upgrades.upgradebuttonobj2.activeSelf);
        Click(game.upgrades.upgradebutton1);

        Assert.Equal(50, game.bank.currency);
        Assert.Equal(2, game.bank.add);
        Assert.False(game.upgrades.upgradebutton1.interactable);
        Assert.True(game.upgrades.upgradebuttonobj2.activeSelf);

        Relaunch();
        Assert.Equal(50, game.bank.currency);
        Assert.Equal(2, game.bank.add);
        Assert.False(game.upgrades.upgradebutton1.interactable);
        Assert.True(game.upgrades.upgradebuttonobj2.activeSelf);
        Assert.False(game.upgrades.upgradebuttonobj3.activeSelf);
    }

    [Fact]
    public void UpgradeChainAppliesEachTierInOrder()
    {
        Launch(10000);
        // Tier 3 bought out of order is refused, even with 10000 in hand.
        Click(game.upgrades.upgradebutton3);
        Assert.Equal(1, game.bank.add);

        var tiers = new[] { game.upgrades.upgradebutton1, game.upgrades.upgradebutton2, game.upgrades.upgradebutton3, game.upgrades.upgradebutton4, game.upgrades.upgradebutton5 };
        var adds = new float[tiers.Length];
        for (int i = 0; i < tiers.Length; i++)
        {
            Click(tiers[i]);
            adds[i] = game.bank.add;
        }
        Assert.Equal(new[] { 2f, 10, 30, 45, 90 }, adds);
        // The five tier costs of 50, 120, 600, 1200 and 2450 total 4420, so 5580 must remain.
        Assert.Equal(10000 - 50 - 120 - 600 - 1200 - 2450, game.bank.currency);
    }

    [Fact]
    public void PrestigeResetGivesPointsAndResetsTheShopThenTier1GoesToTheBrick()
    {
        Launch(250100);
        // Upgrade 1 and the first earner cost 50 each, bringing 250100 down to 250000. That is
        // enough to enable the reset, which turns the balance into 2.5 prestige points.
        Click(game.upgrades.upgradebutton1);
        Click(game.automation.upgradebutton1);
        Assert.True(game.prestige.resetbutton.interactable);

        Click(game.prestige.resetbutton);
        Assert.Equal(2.5f, game.prestige.prescurrency);
        Assert.Equal(0, game.bank.currency);
        Assert.False(game.upgrades.upgrade1);
        Assert.False(game.upgrades.upgradebuttonobj2.activeSelf);
        Assert.Equal("$50", game.automation.upgrade1price.text);

        // With points in hand, prestige tier 1 stores brick as 1 and requests SampleScene.
        Click(game.prestige.prestigebutton1);
        Host.Step(0.25f);
        Assert.Equal(1, PlayerPrefs.GetInt("brick"));
        Assert.Equal("SampleScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void PrestigeTiersNeedTheirPointsAndShowTheNext()
    {
        Launch(12000000);
        Click(game.prestige.resetbutton);
        // After the reset from 12000000, tier 3 is refused before tier 2 is bought.
        Click(game.prestige.prestigebutton3);
        Assert.False(game.prestige.prestige3);

        Click(game.prestige.prestigebutton2);
        Assert.True(game.prestige.prestige2);
        Assert.False(game.prestige.prestigebutton2.interactable);
        Assert.True(game.prestige.prestigebuttonobj3.activeSelf);

        Click(game.prestige.prestigebutton3);
        Assert.False(game.prestige.prestige3);
    }

    [Fact]
    public void PrestigeThresholdsAreStrict()
    {
        // 100000 does not enable the reset, and with no points prestige tier 1 stores nothing. A
        // null name means no scene was requested, since the scene stub starts with none.
        Launch(100000);
        Assert.False(game.prestige.resetbutton.interactable);

        Click(game.prestige.prestigebutton1);
        Host.Step(0.25f);
        Assert.Equal(0, PlayerPrefs.GetInt("brick"));
        Assert.Null(SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void FpsDisplayShowsTheAverageAndIsKeptOnRestart()
    {
        Launch();
        Click(game.fpsOn);
        // Three frames of 0.25 s average 4 frames per second, and the on setting must be saved
        // along with the display.
        for (int frame = 0; frame < 3; frame++) Host.Step(0.25f);
        Assert.Equal("4 FPS", game.fps.display_Text.text);

        Relaunch();
        Assert.Equal(1, game.fps.Slider.value);
        Assert.Equal("4 FPS", game.fps.display_Text.text);
        Click(game.fpsOff);
        Host.Step(0.25f);
        Assert.Equal("", game.fps.display_Text.text);
    }

    [Fact]
    public void MenuOpensAndReturnGoesBackToTheMainGame()
    {
        Launch();
        Click(game.menu.button);
        Assert.True(game.menu.menu.activeSelf);

        // The return scene is built on its own after a restart.
        Host.Restart();
        var back = Scenes.BuildReturn();
        Host.Step(0.25f);
        Click(back.sendback);
        Assert.Equal("NewScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void VibrationSettingIsKeptAndAClickVibratesWhileItIsOn()
    {
        Launch();
        // With no saved setting vibration starts on, so one click adds one vibration to the count.
        var vibrations = Handheld.vibrations;
        Click(game.bank.button);
        Assert.Equal(vibrations + 1, Handheld.vibrations);

        Relaunch();
        Assert.Equal(1, game.bank.Slider.value);
        // Switching vibration off is saved: after the restart the slider reads 0 and a click adds
        // no vibration.
        Click(game.vibrationOff);
        Relaunch();
        Assert.Equal(0, game.bank.Slider.value);
        vibrations = Handheld.vibrations;
        Click(game.bank.button);
        Assert.Equal(vibrations, Handheld.vibrations);
    }

    [Fact]
    public void AutomationEarnersAreKeptAcrossRestarts()
    {
        Launch(1000);
        Click(game.automation.upgradebutton1, 4);
        Relaunch();
        Click(game.automation.upgradebutton1);
        Relaunch();

        // Four earners, then a fifth after a restart, must make 5, so the saved count is loaded
        // and added to.
        Assert.Equal(5, game.bank.auto1);
    }

    [Fact]
    public void PricesResetByAPrestigeAreKeptAcrossARestart()
    {
        Launch(200000);
        Click(game.automation.upgradebutton1);
        Click(game.prestige.resetbutton);
        Relaunch();

        // The reset put the price back to $50 from $60, and that reset price must be what the
        // restart loads.
        Assert.Equal("$50", game.automation.upgrade1price.text);
    }

    [Fact]
    public void PrestigeResetEnablesAgainOnEachCrossing()
    {
        Launch(300000);
        Click(game.automation.upgradebutton6, 10);
        // The reset zeroes the balance. It must climb past the threshold again within 22 seconds,
        // with no clicks, for the button to be enabled anew, though one second is not enough.
        Click(game.prestige.resetbutton);
        Host.Step(1);
        Assert.False(game.prestige.resetbutton.interactable);

        for (int second = 0; second < 21; second++) Host.Step(1);
        Assert.True(game.prestige.resetbutton.interactable);
    }
}
