// The start: does the host's part of Unity's player on the engine stand-in. It loads the build
// list's first scene and turns typed lines into key presses, waits, contacts and UI clicks, then
// prints what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    static bool quit;

    public static void Main()
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Application.quitting += () => quit = true;
        Scenes.Play();
        Engine.Frame();
        Show();
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            if (!Do(words))
            {
                Console.WriteLine("cannot use: " + line);
                continue;
            }
            Show();
        }
    }

    static bool Do(string[] words)
    {
        GameObject other = words.Length > 1 ? GameObject.Find(words[1]) : null;
        PlayerManager player = UnityEngine.Object.FindObjectOfType<PlayerManager>();
        if (words[0] == "press" && words.Length == 2)
            Engine.Press(words[1]);
        else if (words[0] == "release" && words.Length == 2)
            Engine.Release(words[1]);
        else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], out float seconds))
        {
            for (int frame = 0; frame < Math.Round(seconds / Engine.step); frame++)
                Engine.Frame();
            return true;
        }
        else if (words[0] == "hit" && words.Length == 2 && other?.GetComponent<Collider>() != null && player != null)
            Engine.Contact(player.gameObject, other);
        else if (!(words[0] == "click" && words.Length >= 3 && other != null && Click(other, words[2], words.Skip(3).ToArray())))
            return false;
        // The line takes one frame; a scene that loads at its end is shown after its first frame.
        if (Engine.Frame())
            Engine.Frame();
        return true;
    }

    // A UI event as the inspector wires one: a public method of a script on that object.
    static bool Click(GameObject target, string name, string[] words)
    {
        foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>())
        {
            MethodInfo method = script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)
                .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == words.Length);
            if (method == null)
                continue;
            object[] arguments;
            try
            {
                arguments = method.GetParameters().Select((p, i) => Convert.ChangeType(words[i], p.ParameterType)).ToArray();
            }
            catch (FormatException)
            {
                return false;
            }
            try
            {
                method.Invoke(script, arguments);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
            return true;
        }
        return false;
    }

    static void Show()
    {
        Scene scene = SceneManager.GetActiveScene();
        PlayerManager player = UnityEngine.Object.FindObjectOfType<PlayerManager>();
        string screen = "[" + scene.name + "]" + (player != null ? " ship " + player.transform.position : "");
        foreach (GameObject go in scene.GetRootGameObjects())
        {
            if (go.GetComponent<TextMeshProUGUI>() is TextMeshProUGUI text)
                screen += $" | {go.name} \"{text.text}\"";
            if (go.GetComponent<Slider>() is Slider slider)
                screen += $" | {go.name} {slider.value}";
            if (go.GetComponent<TMP_Dropdown>() is TMP_Dropdown dropdown && dropdown.options.Count > 0)
                screen += $" | {go.name} \"{dropdown.options[dropdown.value].text}\"";
            if (go.GetComponent<Image>() is Image bar)
                screen += $" | {go.name} " + (bar.enabled ? "shown " + bar.fillAmount.ToString("0.00") : "hidden");
        }
        Resolution mode = Screen.currentResolution;
        Console.WriteLine(screen + $" | screen {mode.width} x {mode.height} " + (Screen.fullScreen ? "fullscreen" : "windowed"));
    }
}
