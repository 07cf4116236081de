using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    public GameTests()
    {
        SceneManager.scenes = new Action[] { Program.BuildScene };
        SceneManager.LoadScene(0);
        GameObject.RunFrame(Program.Step);
    }

    private static void Press(params object[] buttons)
    {
        foreach (object button in buttons)
        {
            GameObject.RunFrame(Program.Step);
            (button as Button ?? Program.sayiButtons[(int)button - 1]).onClick.Invoke();
        }
    }

    [Fact]
    public void FindingEveryDivisorWins()
    {
        Program.Type("6");
        Press(Program.btnStart, 1, 2, 3, 6, Program.btnStart);
        Assert.Equal("BitisPanelKazandi", Program.ActivePanels());
    }
}
