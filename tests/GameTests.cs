/*
 * Drives the game through Program's helpers: the constructor rebuilds scene 0 for every test, then
 * each test types a number, presses buttons with a frame before each press, waits whole frames and
 * checks texts, active panels and button colours. The scene lives in static fields, so the tests
 * depend on xUnit running the tests of one class one after another.
 */
using SCRİPTS;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Program;

public class GameTests
{
    public GameTests()
    {
        Load();
    }

    /// <summary>
    /// Takes Button objects or the numbers 1 to 50; the frame before each press lets Update react
    /// to the previous one.
    /// </summary>
    private static void Press(params object[] buttons)
    {
        foreach (object button in buttons)
        {
            GameObject.RunFrame(Step);
            (button as Button ?? sayiButtons[(int)button - 1]).onClick.Invoke();
        }
    }

    /// <summary>
    /// At Step 0.02, 50 frames make one second of game time.
    /// </summary>
    private static void Wait(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            GameObject.RunFrame(Step);
        }
    }

    [Fact]
    public void TypingKeepsDigitsAndSetsTheNumber()
    {
        Type("1a2");
        Wait(1);
        Assert.Equal("12", inputField.text);
        Assert.Equal("12", girilenSayiText.text);
        Assert.Equal(new[] { 1, 2, 3, 4, 6, 12 }, Hesapla.instance.bolunebilennler);
        inputField.text = "";
        Hesapla.instance.InputFieldSayiAl();
        Assert.Equal("12", girilenSayiText.text);
    }

    [Fact]
    public void StartingCountsDownAndWarnsAboveFifty()
    {
        Type("60");
        Press(btnStart);
        Wait(100);
        Assert.Equal("Bitir", buttonText.text);
        Assert.Equal("7", timerText.text);
        Assert.Equal("MaxSayiPanel", ActivePanels());
    }

    [Fact]
    public void NumberButtonsColourOnlyInARound()
    {
        Type("6");
        Press(5, btnStart, 4, 3);
        Assert.Equal("3", Colored(Color.green));
        Assert.Equal("4", Colored(Color.red));
    }

    [Fact]
    public void FindingEveryDivisorWins()
    {
        Type("6");
        Press(btnStart, 1, 2, 3, 6);
        // 470 frames are 9.4 s, inside the 10-second Timer from BuildScene; the 510 frames in the
        // next test are 10.2 s, past it.
        Wait(470);
        Press(btnStart);
        Assert.Equal("BitisPanelKazandi", ActivePanels());
        Press(btnStart);
        Assert.Equal("", ActivePanels());
    }

    [Fact]
    public void MissingADivisorLoses()
    {
        Type("6");
        Press(btnStart, 1, 2, 3, btnStart);
        Assert.Equal("BitisPanel", ActivePanels());
        Assert.Equal("Yeniden Basla", buttonText.text);
    }

    [Fact]
    public void RunningOutOfTimeEndsTheRound()
    {
        Type("4");
        Press(btnStart, 4);
        Wait(510);
        Press(2);
        Assert.Equal("BitisPanel", ActivePanels());
        Assert.Equal("4", Colored(Color.green));
        Assert.Equal("Yeniden Basla", buttonText.text);
        Type("9");
        Press(btnStart, btnStart, 1, 7, 49, btnStart);
        Assert.Equal("BitisPanelKazandi", ActivePanels());
    }

    [Fact]
    public void ThirdPressGoesBackToTheStart()
    {
        Type("60");
        Press(btnStart);
        Wait(200);
        Press(btnStart, btnStart);
        Assert.Equal("Basla", buttonText.text);
        Assert.Equal("", ActivePanels());
        Press(btnStart);
        Assert.Equal("9", timerText.text);
    }

    [Fact]
    public void RestartBuildsSceneZeroAnew()
    {
        // Kept to show that restart puts a new Hesapla in place; Wait(1) lets the rebuilt scene
        // run its first frame before the checks.
        Hesapla old = Hesapla.instance;
        Type("6");
        Press(btnStart, 4, btnStart, restartButton);
        Wait(1);
        Assert.NotSame(old, Hesapla.instance);
        Assert.Equal("Basla", buttonText.text);
        Assert.Equal("", ActivePanels());
        Assert.Equal("", Colored(Color.red));
    }
}
