using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ClickerTests
{
    public ClickerTests()
    {
        Host.Restart();
        PlayerPrefs.DeleteAll();
    }

    [Fact]
    public void ClickingTheCoinRaisesTheCounter()
    {
        var press = new GameObject("Bank").AddComponent<ButtonPress>();
        press.counter = new GameObject("Counter").AddComponent<Text>();
        press.button = new GameObject("Coin").AddComponent<Button>();
        press.Slider = new GameObject("Vibration").AddComponent<Slider>();
        Host.Step(1);

        Host.Click(press.button);
        Host.Click(press.button);

        Assert.Equal("2", press.counter.text);
    }
}
