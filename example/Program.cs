/*
 * Drives the game from the command line: the scene is built once, then each argument word names a
 * step whose operands are the words after it. Operands are consumed with ++i, so the loop resumes
 * at the next step name. Steps run in order until none remain or StandIn.Quit turns true. An
 * unknown step name is reported on stderr and exits with code 2; otherwise the exit code is 0.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Unity's part: builds the main scene, then runs the steps given as arguments, in order:
/// frames N, click PATH, slide PATH VALUE, touch X Y, key NAME, screen. CONFIG_PORT names the
/// config server's port on 127.0.0.1 (8080 when unset).
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        // An unset CONFIG_PORT falls back to 8080; a set value that is not an integer makes
        // int.Parse throw before the scene is built.
        MainScene.Build(int.Parse(Environment.GetEnvironmentVariable("CONFIG_PORT") ?? "8080"));
        for (int i = 0; i < args.Length && !StandIn.Quit; i++)
        {
            switch (args[i])
            {
                case "frames":
                    // A count of zero or less calls StandIn.Step no times; a missing or
                    // non-numeric count throws.
                    for (int n = int.Parse(args[++i]); n > 0; n--) StandIn.Step();
                    break;
                case "click":
                    GameObject target = GameObject.Find(args[++i]);
                    // A found object whose StandIn.Click returns false is reported the same way as
                    // a path that finds nothing.
                    if (target == null || !StandIn.Click(target)) Console.WriteLine("click: nothing takes a click at " + args[i]);
                    break;
                case "slide":
                    GameObject slider = GameObject.Find(args[++i]);
                    // InvariantCulture makes "0.5" parse the same under any locale. The value is
                    // parsed before the slider is checked, so a bad number throws even when the
                    // path is wrong.
                    float value = float.Parse(args[++i], CultureInfo.InvariantCulture);
                    // i now points at the value, so the path is args[i - 1].
                    if (slider == null) Console.WriteLine("slide: no slider at " + args[i - 1]);
                    else slider.GetComponent<UISlider>().value = value;
                    break;
                case "touch":
                    // A tap is a Began touch and then an Ended touch at the same point, with a
                    // StandIn.Step after each.
                    Vector2 point = new Vector2(float.Parse(args[++i], CultureInfo.InvariantCulture), float.Parse(args[++i], CultureInfo.InvariantCulture));
                    StandIn.Touch(point, TouchPhase.Began);
                    StandIn.Step();
                    StandIn.Touch(point, TouchPhase.Ended);
                    StandIn.Step();
                    break;
                case "key":
                    // Enum.Parse takes a KeyCode member name such as Escape; a name not in the
                    // enum throws.
                    StandIn.Key((KeyCode)Enum.Parse(typeof(KeyCode), args[++i]));
                    StandIn.Step();
                    break;
                case "screen":
                    Console.WriteLine("--- screen");
                    Console.Write(StandIn.Render());
                    break;
                default:
                    Console.Error.WriteLine("unknown step: " + args[i]);
                    return 2;
            }
        }
        if (StandIn.Quit) Console.WriteLine("quit");
        return 0;
    }
}
