using UnityEngine;
using Xunit;

public class ClickerTests : EngineTest
{
    Scenes.MainGame game;

    /// <summary>Starts the main game, with a saved balance to begin with.</summary>
    void Launch(float balance = 0)
    {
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

    void Click(UnityEngine.UI.Button button, int times = 1)
    {
        for (int i = 0; i < times; i++) Host.Click(button);
    }

    [Fact]
    public void ClickingTheCoinAddsTheClickValue()
    {
        Launch();
        Click(game.bank.button, 2);

        Assert.Equal("2", game.bank.counter.text);
    }

    [Fact]
    public void VibrationSettingIsKeptAndAClickVibratesWhileItIsOn()
    {
        Launch();
        var vibrations = Handheld.vibrations;
        Click(game.bank.button);
        Assert.Equal(vibrations + 1, Handheld.vibrations);

        Relaunch();
        Assert.Equal(1, game.bank.Slider.value);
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

        Assert.Equal(5, game.bank.auto1);
    }

    [Fact]
    public void PricesResetByAPrestigeAreKeptAcrossARestart()
    {
        Launch(200000);
        Click(game.automation.upgradebutton1);
        Click(game.prestige.resetbutton);
        Relaunch();

        Assert.Equal("$50", game.automation.upgrade1price.text);
    }

    [Fact]
    public void PrestigeResetEnablesAgainOnEachCrossing()
    {
        Launch(300000);
        Click(game.automation.upgradebutton6, 10);
        Click(game.prestige.resetbutton);
        Host.Step(1);
        Assert.False(game.prestige.resetbutton.interactable);

        for (int second = 0; second < 21; second++) Host.Step(1);
        Assert.True(game.prestige.resetbutton.interactable);
    }
}
