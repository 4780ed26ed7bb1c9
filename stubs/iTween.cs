// Stand-in for iTween, the engine's tween library: nothing renders here, so a tween is only logged.
using System.Collections;
using UnityEngine;

public class iTween
{
    public enum EaseType { linear }

    public enum LoopType { none }

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        // An odd last argument is dropped, where iTween returns null.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    public static void RotateBy(GameObject target, Hashtable args)
    {
        Debug.Log("iTween.RotateBy " + target.name + " z " + args["z"] + " in " + args["time"] + "s");
    }

    public static void FadeTo(GameObject target, Hashtable args)
    {
        Debug.Log("iTween.FadeTo " + target.name + " alpha " + args["alpha"] + " in " + args["time"] + "s");
    }
}
