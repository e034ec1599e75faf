/*
 * Runs six scripted playthroughs one after another and prints what each scene's scripts show. Each
 * Play method builds its scene through Scenes, then drives it only through Host: Step advances
 * game time and runs the scripts' messages, Click presses buttons, SetAxis and SetButton give
 * input, and SendMessage delivers collisions. Every Play method shares Host's static state, so
 * each one after the first calls Host.Restart before building. PlayerPrefs survive that restart,
 * so the restarted parts of PlayMainGame start from whatever the earlier run saved. Title and Show
 * only format the console output.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Does the host's part in place of the scenes: builds each scene, plays a short input through the
/// engine stand-in and prints what the scripts show.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // The order matters only for what carries over: Host.Restart keeps PlayerPrefs and the
        // Handheld vibration count, so a later Play method can see values left by an earlier one.
        PlayMainGame();
        PlayReturn();
        PlayRace();
        PlayLevel();
        PlayEffects();
        PlayDropdown();
    }

    static void PlayMainGame()
    {
        Title("Main game");
        var game = Scenes.BuildMainGame();
        // Nothing has run yet: this first frame sends Awake, OnEnable and Start to every script
        // Scenes built, then Update. Without it, the fields read below would still hold the values
        // Scenes set.
        Host.Step(1);
        Show("counter", game.bank.counter.text);
        Show("vibration slider", game.bank.Slider.value);
        Show("upgrade 2 shown", game.upgrades.upgradebuttonobj2.activeSelf);
        Show("automation 1 price", game.automation.upgrade1price.text);

        // Clicks the coin until currency first exceeds 50, so the next purchase is tried with just
        // over 50 in the bank.
        ClickCoinPast(game, 50);
        Show("counter after clicks", game.bank.counter.text);
        // Handheld.vibrations counts every Vibrate call since the program started; no restart
        // resets it.
        Show("device vibrations", Handheld.vibrations);
        Host.Click(game.upgrades.upgradebutton1);
        Show("upgrade 1 bought: counter", game.bank.counter.text);
        Show("click value", game.bank.add);
        Show("upgrade 1 interactable", game.upgrades.upgradebutton1.interactable);
        Show("upgrade 2 shown", game.upgrades.upgradebuttonobj2.activeSelf);

        ClickCoinPast(game, 60);
        Host.Click(game.automation.upgradebutton1);
        Show("automation 1 bought: counter", game.bank.counter.text);
        Show("automation 1 price", game.automation.upgrade1price.text);
        // Four separate one-second frames, not one four-second step. Each frame runs Update,
        // resumes due coroutines and runs due Invokes once, so per-frame work happens four times.
        for (int second = 0; second < 4; second++) Host.Step(1);
        Show("counter 4 game seconds later", game.bank.counter.text);

        Host.Click(game.fpsOn);
        // A quarter-second frame after switching FPS on, so Update has run once before the display
        // text is read.
        Host.Step(0.25f);
        Show("FPS on", game.fps.display_Text.text);
        Host.Click(game.vibrationOff);
        Host.Click(game.bank.button);
        // Compared with the count printed earlier, an unchanged total means the click after
        // VibrationOff asked for no vibration.
        Show("vibration off, coin clicked: device vibrations", Handheld.vibrations);
        Host.Click(game.menu.button);
        Show("upgrade menu open", game.menu.menu.activeSelf);

        Title("Main game, restarted");
        // Clears Host's objects, invokes, time and input but keeps PlayerPrefs, so the scene
        // rebuilt next reads what the first run saved. The old game's objects are no longer in
        // Host.objects, so they get no more messages.
        Host.Restart();
        game = Scenes.BuildMainGame();
        Host.Step(1);
        Show("counter", game.bank.counter.text);
        Show("vibration slider", game.bank.Slider.value);
        Show("automation 1 earners", game.bank.auto1);
        Show("automation 1 price", game.automation.upgrade1price.text);
        Show("FPS", game.fps.display_Text.text);
        ClickCoinPast(game, 60);
        Host.Click(game.automation.upgradebutton1);
        Show("automation 1 bought: earners", game.bank.auto1);

        Host.Click(game.fpsOff);
        // Switches FPS off first, then buys tiers 2 to 5 in order.
        BuyUpgrades(game);
        Show("click value", game.bank.add);
        ClickCoinPast(game, 100000);
        Host.Step(1);
        Show("prestige", game.prestige.silly.text);
        Show("prestige reset interactable", game.prestige.resetbutton.interactable);
        Host.Click(game.prestige.resetbutton);
        // One more frame after the reset click, so work scheduled by the reset is run before the
        // values below are read.
        Host.Step(1);
        Show("prestige points", game.prestige.prescurrency);
        Show("counter", game.bank.counter.text);
        Show("upgrade 2 shown", game.upgrades.upgradebuttonobj2.activeSelf);
        Show("automation 1 price", game.automation.upgrade1price.text);
        Show("prestige reset interactable", game.prestige.resetbutton.interactable);

        ClickCoinPast(game, 100000);
        Host.Step(1);
        Show("past 100K again: prestige reset interactable", game.prestige.resetbutton.interactable);
        Host.Click(game.prestige.prestigebutton1);
        // The step lets any Invoke or coroutine due within a second of the click run before the
        // scene name is read.
        Host.Step(1);
        Show("prestige 1: scene requested", SceneManager.GetActiveScene().name);

        Title("Main game, restarted after a prestige");
        // A second restart, this time after a prestige purchase, to show which saved values the
        // new scene starts from.
        Host.Restart();
        game = Scenes.BuildMainGame();
        Host.Step(1);
        Show("vibration slider", game.bank.Slider.value);
        Show("automation 1 earners", game.bank.auto1);
        Show("automation 1 price", game.automation.upgrade1price.text);
        Show("scene requested", SceneManager.GetActiveScene().name);
    }

    static void PlayReturn()
    {
        Title("Return scene");
        Host.Restart();
        var back = Scenes.BuildReturn();
        Host.Step(1);
        // Host.Click runs onClick only while the button is interactable and its object active;
        // Step(1) above has already started the script.
        Host.Click(back.sendback);
        Show("scene requested", SceneManager.GetActiveScene().name);
    }

    static void PlayRace()
    {
        Title("Race track");
        Host.Restart();
        var race = Scenes.BuildRace();
        // Two frames: the first starts every script. A coroutine is never resumed in the frame
        // that last resumed it, so the second frame gives anything begun in Start its first
        // resume.
        Host.Step(0.25f);
        Host.Step(0.25f);
        Show("checkpoints", race.counter.numberOfCheckpoints);
        // Keeps only the spawned copies. The prefab built by Scenes is named "Item box", so the
        // "(Clone)" suffix that instantiated copies carry excludes it.
        var boxes = Host.Objects.Where(o => o.GetComponent<itemBoxFeatures>() != null && o.name.EndsWith("(Clone)")).ToList();
        Show("item boxes at", string.Join(" ", boxes.Select(b => b.transform.position)));
        Show("AI racer heading for", race.racer.agent.destination);
        Show("cloned prefab texture", race.clone.GetComponent<MeshRenderer>().material.mainTexture.name);

        Host.SetAxis("Vertical", 1);
        // Four quarter-second frames make one second of driving. The stub Rigidbody only
        // accumulates AddForce calls and never moves the body, so the printed velocity is the sum
        // of the forces applied.
        for (int frame = 0; frame < 4; frame++) Host.Step(0.25f);
        Show("driving: kart velocity", race.player.GetComponent<Rigidbody>().velocity);
        Show("isRunning", race.player.GetComponent<Animator>().GetBool("isRunning"));
        Host.SetAxis("Vertical", 0);
        Host.SetAxis("Horizontal", 1);
        Host.Step(1);
        Show("turning: kart facing", race.player.transform.eulerAngles);
        Show("isRunning", race.player.GetComponent<Animator>().GetBool("isRunning"));
        Host.SetAxis("Horizontal", 0);

        var player = race.player.GetComponent<Collider>();
        // Touching the finish line before any checkpoint shows whether it asks for a scene too
        // early.
        race.finish.gameObject.SendMessage("OnTriggerEnter", player);
        Show("finish line before the checkpoints: scene requested", SceneManager.GetActiveScene().buildIndex);
        foreach (var checkpoint in race.checkpoints) checkpoint.gameObject.SendMessage("OnTriggerEnter", player);
        // Checkpoint 1 is touched a second time, so the printed count shows whether a repeat touch
        // is counted.
        race.checkpoints[0].gameObject.SendMessage("OnTriggerEnter", player);
        Show("checkpoints passed", race.counter.triggeredCheckpoints);
        race.finish.gameObject.SendMessage("OnTriggerEnter", player);
        Show("finish line: scene requested", SceneManager.GetActiveScene().buildIndex);

        Show("item box spin", boxes[0].transform.eulerAngles);
        boxes[0].SendMessage("OnTriggerEnter", player);
        Show("item box touched: shown", boxes[0].activeSelf);
        // Five one-second frames let an Invoke or coroutine with a delay of up to five seconds
        // fire before the box is checked again.
        for (int second = 0; second < 5; second++) Host.Step(1);
        Show("5 seconds later: shown", boxes[0].activeSelf);

        Show("shell at", race.shell.transform.position);
        race.shell.gameObject.SendMessage("OnTriggerEnter", race.obstacles[0].GetComponent<Collider>());
        // Host.Objects.Contains shows whether each of the two objects is still in the scene after
        // the hit.
        Show("shell hits an obstacle: shell and obstacle in the scene", $"{Host.Objects.Contains(race.shell.gameObject)} {Host.Objects.Contains(race.obstacles[0])}");

        // Host.Send passes the value 1 only when the called method takes a parameter.
        race.player.gameObject.SendMessage("CheckPickUp", 1);
        race.holdingUI.gameObject.SendMessage("CollectibleUpdate", 1);
        Show("picked up: holding", $"{race.holding.isHolding} {race.holding.holdValue}");
        Show("holding UI shows", race.holdingUI.collectible.sprite.name);
    }

    static void PlayLevel()
    {
        Title("2D level");
        Host.Restart();
        var level = Scenes.BuildLevel();
        Host.Step(0.25f);
        // The button stays held until it is released below, so the second frame shows what holding
        // Jump in the air does.
        Host.SetButton("Jump", true);
        Host.Step(0.25f);
        Show("jump: velocity", level.body.GetComponent<Rigidbody2D>().velocity);
        Host.Step(0.25f);
        Show("jump held in the air: velocity", level.body.GetComponent<Rigidbody2D>().velocity);
        Host.SetButton("Jump", false);
        // An empty Collision2D: the stub carries no contact data, so only the message itself is
        // delivered.
        level.leaves.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D());
        Show("leaves falling", level.leaves.LeafParticle.GetComponent<ParticleSystem>().isPlaying);
    }

    static void PlayEffects()
    {
        Title("Effects");
        Host.Restart();
        var effects = Scenes.BuildEffects();
        Host.Step(1);
        Show("random direction", effects.randomDir.transform.eulerAngles);
        Show("effect at", effects.effect.transform.position);
        Host.Step(1);
        Show("effect at", effects.effect.transform.position);
        Show("spinner", effects.spinner.transform.eulerAngles);
        Show("random mover at", effects.mover.transform.position);
        Show("camera at", effects.camera.transform.position);
        Host.Step(1);
        // Two seconds in, the extra frame checks whether the effect stopped and its mover was
        // switched off.
        Show("after its duration: playing, moving", $"{effects.effect.GetComponent<ParticleSystem>().isPlaying} {effects.effect.GetComponent<CFX_Demo_Translate>().enabled}");
        Host.Step(0.5f);
        Show("finished effect in the scene", Host.Objects.Contains(effects.effect));
        Show("camera at", effects.camera.transform.position);
        // rotating is static and Host.Restart doesn't reset it, so it is switched back on below to
        // avoid leaking into later runs.
        CFX_Demo_RotateCamera.rotating = false;
        Host.Step(1);
        Show("camera rotation off: at", effects.camera.transform.position);
        CFX_Demo_RotateCamera.rotating = true;
    }

    static void PlayDropdown()
    {
        Title("Dropdown");
        Host.Restart();
        var dropdown = Scenes.BuildDropdown();
        Host.Step(1);
        // Clicked before any choice: the placeholder dropdown starts at -1 as set in Scenes.
        Host.Click(dropdown.button);
        Show("no selection", dropdown.text.text);
        dropdown.withoutPlaceholder.value = 2;
        dropdown.withPlaceholder.value = 1;
        Host.Click(dropdown.button);
        Show("selected", dropdown.text.text);
    }

    /// <summary>
    /// Loops while currency is at most amount, so it stops at the first value strictly above it;
    /// for amount 50 it stops at the first click that pushes currency past 50. The coin must stay
    /// clickable and each click must raise currency, or the loop does not end.
    /// </summary>
    static void ClickCoinPast(Scenes.MainGame game, float amount)
    {
        while (game.bank.currency <= amount) Host.Click(game.bank.button);
    }

    /// <summary>Buys upgrade tiers 2 to 5 in order, clicking the coin until each is affordable.</summary>
    static void BuyUpgrades(Scenes.MainGame game)
    {
        // The 120f makes this a float array; the other costs convert to float. Each tier is bought
        // once currency is above its cost, for example above 120 for tier 2.
        var costs = new[] { 120f, 600, 1200, 2450 };
        var buttons = new[] { game.upgrades.upgradebutton2, game.upgrades.upgradebutton3, game.upgrades.upgradebutton4, game.upgrades.upgradebutton5 };
        for (int i = 0; i < costs.Length; i++)
        {
            ClickCoinPast(game, costs[i]);
            Host.Click(buttons[i]);
        }
    }

    /// <summary>
    /// Starts each section with a blank line and "== name".
    /// </summary>
    static void Title(string scene) => Console.WriteLine("\n== " + scene);

    /// <summary>
    /// Indents each value by three spaces; value is formatted through its ToString, so vectors
    /// print with two decimals.
    /// </summary>
    static void Show(string what, object value) => Console.WriteLine($"   {what}: {value}");
}
