using System;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

/// <summary>
/// Does the engine's part: builds the Game scene (again whenever the code loads "Game"), runs frames
/// at 60 a second and turns host lines into taps, contacts and button clicks.
/// </summary>
public class Host
{
    public Host()
    {
        Engine.LoadScene = scene => GameScene.Build();
        Engine.Load("Game");
    }

    public static void Main()
    {
        Host host = new Host();
        for (string line; (line = Console.ReadLine()) != null;)
            Console.WriteLine(host.Run(line));
    }

    /// <summary>Runs one host line and answers with the status line, or with one error line.</summary>
    public string Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case "wait":
                    for (int frames = (int)Math.Round(float.Parse(words[1]) * 60); frames > 0; frames--) Engine.Frame();
                    break;
                case "tap":
                    Input.tapped = true;
                    try { Engine.Frame(); } finally { Input.tapped = false; }
                    break;
                case "touch":
                    Player().SendMessage("OnTriggerEnter", Find(words[1]).GetComponent<Collider>());
                    break;
                case "land":
                    GameObject player = Player(), ground = Find("Base");
                    player.SendMessage("OnCollisionEnter", new Collision(ground));
                    ground.SendMessage("OnCollisionEnter", new Collision(player));
                    break;
                case "send":
                    Send(Find(words[1]), words[2], words.Length > 3 ? string.Join(" ", words.Skip(3)) : null);
                    break;
                default:
                    return "error: unknown line: " + line;
            }
        }
        catch (Exception e)
        {
            return "error: " + e.GetType().Name + ": " + e.Message;
        }
        return Status();
    }

    /// <summary>The scene object of that name, active or not.</summary>
    public static GameObject Find(string name)
    {
        return Engine.Objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object named " + name);
    }

    public static GameObject Player()
    {
        return Engine.Objects.FirstOrDefault(o => o.tag == "Player" && o.activeInHierarchy) ?? throw new InvalidOperationException("no character plays");
    }

    // A click or a script's call: the method of that name on the object's script, with the argument
    // turned into the parameter's type.
    static void Send(GameObject target, string method, string argument)
    {
        MonoBehaviour script = target.GetComponent<MonoBehaviour>();
        MethodInfo m = script == null ? null : script.GetType().GetMethod(method,
            BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
        if (m == null) throw new ArgumentException(target.name + " has no method " + method);
        object[] args = m.GetParameters().Select(p => Convert.ChangeType(argument, p.ParameterType)).ToArray();
        try { m.Invoke(script, args); }
        catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
    }

    public static string Status()
    {
        GameManager game = GameManager.Instance;
        string pages = string.Join(" ", new[] { "HUD", "SettingPage", "FreeGift", "ReminderScreen" }.Where(page => Find(page).activeSelf));
        return string.Format("score {0} | {1} | coins {2} | CanStartPlay {3} StartPlay {4} GameOver {5} | open: {6}",
            game?.scoreLabel.text, game?.bestScoreLabel.text, game?.CoinLabel.text,
            GameManager.CanStartPlay, GameManager.GameStateStartPlay, GameManager.GameStateGameOver, pages);
    }
}
