// Stand-in for iTween, the motion add-on. The engine's motion over frames is not modelled: a move
// or a turn is done by its whole amount at once, and a pause only marks the object.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween
{
    public enum EaseType
    {
        linear
    }

    // Objects whose tweens are paused.
    public static readonly HashSet<GameObject> paused = new HashSet<GameObject>();

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void MoveBy(GameObject target, Hashtable args)
    {
        target.transform.position = target.transform.position + Amount(args);
    }

    public static void MoveAdd(GameObject target, Hashtable args)
    {
        MoveBy(target, args);
    }

    // Amounts are in whole turns.
    public static void RotateBy(GameObject target, Hashtable args)
    {
        target.transform.eulerAngles = target.transform.eulerAngles + Amount(args) * 360;
    }

    public static void Pause(GameObject target, bool includechildren)
    {
        paused.Add(target);
    }

    public static void Resume(GameObject target)
    {
        paused.Remove(target);
    }

    static Vector3 Amount(Hashtable args)
    {
        if (args.ContainsKey("amount"))
        {
            return (Vector3)args["amount"];
        }
        return new Vector3(Axis(args, "x"), Axis(args, "y"), Axis(args, "z"));
    }

    static float Axis(Hashtable args, string name)
    {
        return args.ContainsKey(name) ? Convert.ToSingle(args[name]) : 0;
    }
}
