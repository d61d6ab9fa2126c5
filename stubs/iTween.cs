/*
 * Stand-in for iTween, a tweening library that no registry serves, written from UIManager's calls:
 * ValueTo eases from "from" to "to" over "time" seconds of game time (ease in-out sine), calls
 * "onupdate" on "onupdatetarget" each frame with the value (an int where "from" is one), ends on
 * "to", then calls "oncomplete" on the tweened object. Each tween is a component of that object.
 */
using System;
using System.Collections;
using System.Linq;
using StandIn;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { easeInOutSine }

    Hashtable args;
    float elapsed;

    public static Hashtable Hash(params object[] pairs)
    {
        Hashtable args = new Hashtable();
        for (int i = 0; i < pairs.Length; i += 2)
            args[pairs[i]] = pairs[i + 1];
        return args;
    }

    public static void ValueTo(GameObject target, Hashtable args) => target.AddComponent<iTween>().args = args;

    void Update()
    {
        elapsed += Time.deltaTime;
        float progress = Math.Min(1, elapsed / Convert.ToSingle(args["time"]));
        float from = Convert.ToSingle(args["from"]);
        float value = from + (Convert.ToSingle(args["to"]) - from) * (1 - (float)Math.Cos(Math.PI * progress)) / 2;
        Send((GameObject)args["onupdatetarget"], (string)args["onupdate"], args["from"] is int ? (object)(int)Math.Round(value) : value);
        if (progress < 1)
            return;
        gameObject.components.Remove(this);
        if (args["oncomplete"] is string complete)
            Send(gameObject, complete);
    }

    static void Send(GameObject target, string method, params object[] arguments)
    {
        foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToArray())
            FrameLoop.Call(behaviour, method, arguments);
    }
}
