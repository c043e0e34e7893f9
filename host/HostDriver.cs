using System.Collections.Generic;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the host does to the game, shared by the command loop and the tests: start, tap, back,
/// show and quit.
/// </summary>
public static class HostDriver
{
    /// <summary>
    /// Registers the scene builders and loads the director scene, as the player's first scene.
    /// </summary>
    public static void Start()
    {
        Scenes.Register();
        UnityEngine.SceneManagement.SceneManager.LoadScene(Names.Scenes.DIRECTOR_SCENE);
    }

    /// <summary>
    /// Invokes the click of the Nth (from 1) active, interactable button whose object has this name.
    /// </summary>
    public static bool Tap(string name, int index = 1)
    {
        foreach (Button button in Buttons())
        {
            if (button.gameObject.name == name && --index == 0)
            {
                // As the engine's input does, an exception in a click handler is logged and the
                // game goes on.
                try
                {
                    button.onClick.Invoke();
                }
                catch (System.Exception exception)
                {
                    System.Console.Error.WriteLine($"Exception: {exception}");
                }
                return true;
            }
        }
        return false;
    }

    public static void Back()
    {
        Input.SimulateKeyDown(KeyCode.Escape);
    }

    /// <summary>
    /// Every active text and every tappable button, in hierarchy order, one a line.
    /// </summary>
    public static string Show()
    {
        StringBuilder text = new StringBuilder();
        foreach (GameObject root in EngineLoop.RootObjects)
        {
            Walk(root, node =>
            {
                TextMeshProUGUI label = node.GetComponent<TextMeshProUGUI>();
                if (label != null && label.isActiveAndEnabled && !string.IsNullOrEmpty(label.text))
                {
                    text.AppendLine($"{node.name}: {label.text}");
                }
                Button button = node.GetComponent<Button>();
                if (IsTappable(button))
                {
                    text.AppendLine($"[{node.name}]");
                }
            });
        }
        return text.ToString();
    }

    public static void Quit()
    {
        Application.Quit();
    }

    private static IEnumerable<Button> Buttons()
    {
        List<Button> buttons = new List<Button>();
        foreach (GameObject root in EngineLoop.RootObjects)
        {
            Walk(root, node =>
            {
                Button button = node.GetComponent<Button>();
                if (IsTappable(button))
                {
                    buttons.Add(button);
                }
            });
        }
        return buttons;
    }

    private static bool IsTappable(Button button)
    {
        return button != null && button.isActiveAndEnabled && button.IsInteractable();
    }

    private static void Walk(GameObject node, System.Action<GameObject> visit)
    {
        if (!node.activeInHierarchy)
        {
            return;
        }
        visit(node);
        for (int i = 0; i < node.transform.childCount; i++)
        {
            Walk(node.transform.GetChild(i).gameObject, visit);
        }
    }
}
