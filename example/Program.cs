// Does the host's part in place of Unity: builds scene 0 in code, runs the frames and turns typed lines into clicks.
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using SCRİPTS;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Seconds of game time per simulated frame, written to Time.deltaTime; at 0.02, one second of
    /// the 10-second Timer takes 50 frames.
    /// </summary>
    public const float Step = 0.02f;

    /// <summary>
    /// Handles into the built scene for Main and the tests; every BuildScene run replaces them.
    /// </summary>
    public static TMP_InputField inputField;
    public static Button btnStart;
    public static Button restartButton;
    public static Button[] sayiButtons;
    public static TextMeshProUGUI buttonText;
    public static TextMeshProUGUI timerText;
    public static TextMeshProUGUI girilenSayiText;
    public static GameObject[] panels;

    public static void BuildScene()
    {
        // AddComponent runs Awake at once, before the Set calls below fill Hesapla's private
        // fields by reflection; Start sees those fields only on the next RunFrame.
        Hesapla hesapla = new GameObject("Hesapla").AddComponent<Hesapla>();
        Set(hesapla, "Timer", 10f);
        inputField = Add<TMP_InputField>(hesapla, "_inputField");
        btnStart = Add<Button>(hesapla, "BtnStart");
        buttonText = Add<TextMeshProUGUI>(hesapla, "buttonText");
        buttonText.text = "Basla";
        timerText = Add<TextMeshProUGUI>(hesapla, "timerText");
        girilenSayiText = Add<TextMeshProUGUI>(hesapla, "girilenSayiText");
        panels = new[] { "BitisPanel", "BitisPanelKazandi", "MaxSayiPanel" }.Select(name => Set(hesapla, name, new GameObject(name))).ToArray();
        sayiButtons = new Button[50];
        // Button i has value i and sits at index i - 1, the mapping Main and the tests use to
        // press a number.
        for (int i = 1; i <= 50; i++)
        {
            GameObject sayi = new GameObject(i.ToString());
            // Colored reads this Image; without it GetComponent would return null and the colour
            // lookup would throw.
            sayi.AddComponent<Image>();
            sayiButtons[i - 1] = sayi.AddComponent<Button>();
            BtnSayi btnSayi = sayi.AddComponent<BtnSayi>();
            Set(btnSayi, "value", i);
            Set(btnSayi, "text", sayi.AddComponent<TextMeshProUGUI>());
        }
        GameObject restart = new GameObject("Restart");
        restartButton = restart.AddComponent<Button>();
        restartButton.onClick.AddListener(restart.AddComponent<btnclik>().yenidenBasla);
    }

    public static void Type(string text)
    {
        foreach (char key in text)
        {
            inputField.text += key;
            // One character and one frame per key, like typing; InputFieldSayiAl is called once,
            // after the last key.
            GameObject.RunFrame(Step);
        }
        Hesapla.instance.InputFieldSayiAl();
    }

    public static string Colored(Color color) => string.Join(" ", sayiButtons.Where(b => b.GetComponent<Image>().color == color).Select(b => b.gameObject.name));

    public static string ActivePanels() => string.Join(" ", panels.Where(panel => panel.activeSelf).Select(panel => panel.name));

    public static void Load()
    {
        // Registered as scene 0 so any later LoadScene(0) also rebuilds through BuildScene; the
        // frame after it runs Start on the new components.
        SceneManager.scenes = new Action[] { BuildScene };
        SceneManager.LoadScene(0);
        GameObject.RunFrame(Step);
    }

    public static void Main()
    {
        Load();
        Stopwatch clock = Stopwatch.StartNew();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Catches up the wall time since the last line: 1.05 s gives 52 frames, and the
            // leftover 0.01 s is dropped by the restart below.
            for (int frames = (int)(clock.Elapsed.TotalSeconds / Step); frames > 0; frames--)
            {
                GameObject.RunFrame(Step);
            }
            clock.Restart();
            if (line.StartsWith("type "))
            {
                Type(line.Substring(5));
            }
            else if (line == "start")
            {
                btnStart.onClick.Invoke();
            }
            else if (line == "restart")
            {
                restartButton.onClick.Invoke();
            }
            else if (int.TryParse(line, out int sayi) && sayi is >= 1 and <= 50)
            {
                sayiButtons[sayi - 1].onClick.Invoke();
            }
            // One frame after the command lets Update react before the status line; unknown lines
            // and numbers outside 1 to 50 only get this frame.
            GameObject.RunFrame(Step);
            Console.WriteLine($"[{buttonText.text}] {inputField.text} | {girilenSayiText.text} | timer {timerText.text} | {ActivePanels()} | green {Colored(Color.green)} | red {Colored(Color.red)}");
        }
    }

    private static T Add<T>(Hesapla hesapla, string field) where T : MonoBehaviour, new() => Set(hesapla, field, new GameObject(field).AddComponent<T>());

    private static T Set<T>(object target, string field, T value)
    {
        // Only non-public instance fields declared on the target's own type are found; any other
        // name leaves GetField null and SetValue then throws.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        return value;
    }
}
