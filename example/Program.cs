/*
 * Builds a scene of a Player tagged Player and one object per script named in the arguments,
 * filling each script's public GUIText, AudioClip, MovieTexture and WheelCollider fields as a
 * scene would. It then runs a zero-length frame. For each line of standard input it drives Engine
 * with frames, a key, a trigger or wheel speeds, and prints the scene with Show. It returns 1 at
 * once for a name that is no script, and 0 at end of input.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Plays the engine's part: builds a scene with a Player and an object for each script named on the
/// command line, then runs the commands read from standard input, one a line.
/// </summary>
static class Program
{
    /// <summary>
    /// Commands run frames of this length, so "wait 1.5" runs Math.Round(1.5 / 0.02) = 75 of them.
    /// </summary>
    const float FrameLength = 0.02f;

    static int Main(string[] args)
    {
        GameObject player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Rigidbody>();
        player.AddComponent<Collider>();
        List<WheelCollider> wheels = new List<WheelCollider>();
        foreach (string name in args)
        {
            // The type is looked up by full name in the assembly that holds KeyRespawn, so a
            // script in a namespace must be named with its namespace.
            Type type = typeof(KeyRespawn).Assembly.GetType(name);
            if (type == null || !type.IsSubclassOf(typeof(MonoBehaviour)))
            {
                Console.WriteLine("src/ holds no script named " + name);
                return 1;
            }
            // These four components are added before the script, so its [RequireComponent] finds
            // any of them already there and adds no second one.
            GameObject thing = new GameObject(name);
            thing.AddComponent<Rigidbody>();
            thing.AddComponent<Collider>();
            thing.AddComponent<AudioSource>();
            GUIText text = thing.AddComponent<GUIText>();
            Component script = thing.AddComponent(type);
            // The public fields get what a scene would give them.
            foreach (FieldInfo field in type.GetFields())
            {
                if (field.FieldType == typeof(GUIText))
                {
                    field.SetValue(script, text);
                }
                else if (field.FieldType == typeof(AudioClip))
                {
                    // Clips and movies are named after their field, so the printed lines tell
                    // which one played.
                    field.SetValue(script, new AudioClip { name = field.Name });
                }
                else if (field.FieldType == typeof(MovieTexture))
                {
                    field.SetValue(script, new MovieTexture { name = field.Name });
                }
                else if (field.FieldType == typeof(WheelCollider))
                {
                    // Each wheel is an object of its own and is kept in wheels for the rpm
                    // command.
                    WheelCollider wheel = new GameObject(field.Name).AddComponent<WheelCollider>();
                    wheels.Add(wheel);
                    field.SetValue(script, wheel);
                }
            }
        }
        // Start and a first Update run at time 0, before the first state is printed.
        Engine.Frame(0);
        Show();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // A blank line gives no words, so the switch gets "" and reports an unknown command.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            GameObject target = words.Length > 1 ? Engine.Objects.Find(obj => obj.name == words[1]) : null;
            switch (words.Length > 0 ? words[0] : "")
            {
                case "wait":
                    for (int frame = (int)Math.Round(float.Parse(words[1]) / FrameLength); frame > 0; frame--)
                    {
                        Engine.Frame(FrameLength);
                    }
                    break;
                case "key":
                    Engine.Press(words[1]);
                    Engine.Frame(FrameLength);
                    break;
                case "coin":
                case "enter":
                case "exit":
                    if (target == null)
                    {
                        Console.WriteLine("no such object: " + line);
                        continue;
                    }
                    Collider mover = player.GetComponent<Collider>();
                    if (words[0] == "coin")
                    {
                        // For coin, a new object tagged coin enters the target in the Player's
                        // stead. Engine sends the message to the target's scripts with the mover,
                        // and to the mover's scripts with the target.
                        mover = new GameObject("coin") { tag = "coin" }.AddComponent<Collider>();
                    }
                    if (words[0] == "exit")
                    {
                        Engine.Exit(mover, target.GetComponent<Collider>());
                    }
                    else
                    {
                        Engine.Enter(mover, target.GetComponent<Collider>());
                    }
                    Engine.Frame(FrameLength);
                    break;
                // This case matches only when exactly two wheel fields were filled across all
                // scripts; otherwise the line falls to default.
                case "rpm" when wheels.Count == 2:
                    wheels[0].rpm = float.Parse(words[1]);
                    wheels[1].rpm = float.Parse(words[2]);
                    Engine.Frame(FrameLength);
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    // continue skips Show, so a failed line prints only its message.
                    continue;
            }
            Show();
        }
        return 0;
    }

    /// <summary>
    /// Objects are listed in the order they were made; a destroyed one is gone after the frame that
    /// removed it.
    /// </summary>
    static void Show()
    {
        Console.WriteLine("-- at " + Time.time.ToString("0.00") + " s");
        foreach (GameObject obj in Engine.Objects)
        {
            string state = obj.name + " at " + obj.transform.position + ", rotation " + obj.transform.rotation;
            Rigidbody body = obj.GetComponent<Rigidbody>();
            if (body != null)
            {
                state += ", velocity " + body.velocity + ", drag " + body.drag;
            }
            GUIText text = obj.GetComponent<GUIText>();
            if (text != null)
            {
                state += ", text \"" + text.text + "\" " + (text.enabled ? "shown" : "hidden");
            }
            Console.WriteLine(state);
        }
    }
}
