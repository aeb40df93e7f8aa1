using System;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The game played through the start's scene; one class, since the engine's state is static.
/// </summary>
public class GameTests
{
    /// <summary>
    /// The Animator only records its trigger, so the intro's end call is sent by hand. The trailing
    /// separator lets each test append its own commands.
    /// </summary>
    const string Start = "click StartButton, send Intro EnablePlayer, ";
    readonly StringWriter log = new StringWriter();
    readonly Game game;

    public GameTests()
    {
        // Output is captured per test, so "Exiting" or an exception in it can be checked.
        Console.SetOut(log);
        game = new Game();
    }

    void Play(string commands)
    {
        foreach (string line in commands.Split(", ")) game.Run(line);
    }

    GameObject Get(string name) => game.objects[name];

    T Get<T>(string name) => game.objects[name].GetComponent<T>();

    // Null while hidden.
    string Text(string name) => game.Shown(name)?.GetComponent<TMP_Text>().text;

    [Fact]
    public void IntroShowsThePlayerWhenItsAnimationEnds()
    {
        Assert.Null(game.Shown("Player"));
        Play("click StartButton");
        Assert.Null(game.Shown("StartButton"));
        Assert.Equal("Play", Get<Animator>("Intro").lastTrigger);
        Play("send Intro EnablePlayer");
        Assert.NotNull(game.Shown("Player"));
    }

    [Fact]
    public void PlankIsPickedUpInRangeOnly()
    {
        Play(Start + "enter Plank");
        Assert.Equal("press E to pick up", Text("PlankHint"));
        // Out of range, the press must leave the plank where it is.
        Play("leave Plank, press Interact");
        Assert.Null(Text("PlankHint"));
        Assert.True(Get("Plank"));
        Play("enter Plank, press Interact");
        Assert.True(Get<PlayerInventory>("Player").SearchInventory("plank"));
        Assert.False(Get("Plank"));
    }

    [Fact]
    public void BridgeIsFixedWithAPlankOnly()
    {
        Play(Start + "enter Bridge, press Interact");
        Assert.Equal("you need plank", Text("BridgeHint"));
        Assert.True(Get<BoxCollider2D>("BridgeSpan").enabled);
        Play("leave Bridge, enter Plank, press Interact, enter Bridge");
        Assert.Equal("press E to fix", Text("BridgeHint"));
        // The second press, with the plank used up, must not throw. The check reads the captured
        // console output.
        Play("press Interact, press Interact");
        Assert.DoesNotContain("Exception", log.ToString());
        Assert.Null(Text("BridgeHint"));
        Assert.False(Get<BoxCollider2D>("BridgeSpan").enabled);
        Assert.False(Get("Tyres"));
        Assert.True(Get<PlayerInventory>("Player").movedTyres);
        Play("leave Bridge, enter Bridge");
        Assert.Null(Text("BridgeHint"));
    }

    [Fact]
    public void MechanicHintShowsForThreeSeconds()
    {
        Play(Start + "enter Tyres, press Interact, wait 2");
        Assert.Equal(Get<TyreInteraction>("Tyres").mechanicHint, Text("MechanicSpeech"));
        Play("wait 1");
        Assert.Null(Text("MechanicSpeech"));
    }

    [Fact]
    public void RightCodeStopsTheArrowsAndOpensTheGate()
    {
        Play(Start + "enter Gate");
        // One frame after entering, only the first letter of "Four digits lock the gate." has been
        // typed.
        Assert.Equal("F", Text("LockDialogue"));
        // The next line replaces the one still being typed.
        Play("press Confirm, wait 2");
        Assert.Equal(Get<GateManager>("Gate").dialogue[1], Text("LockDialogue"));
        // A wrong code only turns the digit, which wraps both ways.
        Play("click Digit1Down");
        Assert.Equal("9", Text("Digit1"));
        Play("click Digit1Up");
        Assert.Equal("0", Text("Digit1"));
        Assert.True(Get<Button>("Digit1Up").interactable);
        // Digit1 goes from 0 to 2, Digit2 goes down from 0 to 7, and Digit3 stays 0. Digit4Down
        // makes 9 and completes the code, so the last Up click finds the button off and the digit
        // stays 9.
        Play("click Digit1Up, click Digit1Up, click Digit2Down, click Digit2Down, click Digit2Down, click Digit4Down, click Digit4Up");
        Assert.Equal("2709", Text("Digit1") + Text("Digit2") + Text("Digit3") + Text("Digit4"));
        Assert.False(Get<Button>("Digit4Up").interactable);
        Assert.True(Get("Gate"));
        // The gate opens after a delay, not on the right digit.
        Play("wait 1");
        Assert.False(Get("Gate"));
        Assert.False(Get("Lock"));
    }

    [Fact]
    public void VolcanoGateOpensWithAPassOnly()
    {
        Play(Start + "enter VolcanoPass, wait 2");
        Assert.Equal("You need a permit to go through here.", Text("GuardSpeech"));
        Assert.True(Get("VolcanoGate"));
        Play("wait 1");
        Assert.Null(Text("GuardSpeech"));
        Play("send Player PickUpItem pass, enter VolcanoPass, wait 1");
        Assert.Equal("Go ahead.", Text("GuardSpeech"));
        Assert.False(Get("VolcanoGate"));
    }

    [Fact]
    public void VolcanoCutsceneZoomsTalksAndGivesControlBack()
    {
        // The axis is held, yet the player stays until the end.
        Play(Start + "enter Volcano, move 1 0, press Confirm");
        Assert.Contains("camera at (20, 10) size 8", game.Report());
        Play("wait 1");
        Assert.True(Get<AudioSource>("Volcano").isPlaying);
        Assert.Equal("WHO WAKES ME?", Text("BigVolcanoSpeech"));
        Play("press Confirm, wait 1");
        Assert.Equal("LEAVE MY MOUNTAIN.", Text("BigVolcanoSpeech"));
        Play("press Confirm, wait 1");
        Assert.Null(Text("BigVolcanoSpeech"));
        Assert.Equal("He's all smoke.", Text("SmallVolcanoSpeech"));
        Assert.Contains("camera at (26, 8) size 4", game.Report());
        Play("press Confirm, press Confirm, wait 1");
        Assert.Contains("player shown at (5, 0); outro screen hidden\ncamera at (5, 0) size 5", game.Report());
        Assert.True(Get<BoxCollider2D>("Exit").isTrigger);
    }

    [Fact]
    public void ExitLoadsTheNextSceneAfterTheCutscene()
    {
        Play(Start + "enter Exit");
        // The exit's collider is not a trigger before the cutscene, so entering it is ignored.
        Assert.Null(SceneManager.loadedScene);
        // The four confirms go through the two big lines and the two small ones before the exit is
        // tried.
        Play("enter Volcano, wait 1, press Confirm, press Confirm, press Confirm, press Confirm, enter Exit");
        Assert.Equal(1, SceneManager.loadedScene);
    }

    [Fact]
    public void OutroShowsItsScreenAndQuits()
    {
        Assert.Null(game.Shown("OutroScreen"));
        Play("send Outro ShowOutroScreen");
        Assert.False(Get<Animator>("Outro").enabled);
        Assert.NotNull(game.Shown("OutroScreen"));
        Play("click ExitButton");
        Assert.Contains("Exiting", log.ToString());
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void MusicPitchAddsUpAndThemeSwaps()
    {
        AudioSource music = Get<AudioSource>("Music");
        Play("send Music ChangePitch, send Music ChangePitch 0.1");
        // 1 + 0.1 + a no-argument step of 0.05 gives 1.15, compared to three places for float
        // rounding.
        Assert.Equal(1.15f, music.pitch, 3);
        Play("send Music ResetPitch, send Music ChangeTheme true");
        Assert.Equal(1f, music.pitch);
        Assert.Equal("DownTheme", music.clip.name);
        Play("send Music ChangeTheme false");
        Assert.Equal("UpTheme", music.clip.name);
    }

    [Fact]
    public void PlayerWalksByTheAxesAndTheCameraFollows()
    {
        Play(Start + "move 0 -1, wait 1, move 0 0, wait 1");
        // Report rounds to two places, so the exact -5.08 fixes how far one second of walking
        // goes.
        Assert.Contains("player shown at (0, -5.08); outro screen hidden\ncamera at (0, -5.08) size 5", game.Report());
    }
}
