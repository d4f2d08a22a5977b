// Stand-ins for the small plug-ins that the game's scripts use: Anti-Cheat Toolkit's ObscuredInt,
// iTween's RotateTo and RotateBy (run as DOTween stand-in tweens), I2 Localization's
// LocalizationManager and the Facebook SDK's namespace.
using System;
using System.Collections;
using UnityEngine;
using DG.Tweening;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    // A plain int: the memory encryption is not reproduced.
    public struct ObscuredInt
    {
        readonly int value;
        ObscuredInt(int value) { this.value = value; }
        public static implicit operator ObscuredInt(int value) { return new ObscuredInt(value); }
        public static implicit operator int(ObscuredInt value) { return value.value; }
        public override string ToString() { return value.ToString(); }
    }
}

namespace I2.Loc
{
    public static class LocalizationManager
    {
        // No language source ships, so a term reads as written.
        public static string GetTermTranslation(string Term, bool FixForRTL, int maxLineLengthForRTL) { return Term; }
    }
}

namespace Facebook.Unity { }

public class iTween
{
    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    static float Get(Hashtable args, string key, float otherwise) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise; }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Vector3 now = target.transform.eulerAngles;
        Vector3 to = new Vector3(Get(args, "x", now.x), Get(args, "y", now.y), Get(args, "z", now.z));
        target.transform.DORotate(to, Get(args, "time", 1)).SetDelay(Get(args, "delay", 0));
    }

    // The amounts are in full turns.
    public static void RotateBy(GameObject target, Hashtable args)
    {
        Vector3 turns = new Vector3(Get(args, "x", 0), Get(args, "y", 0), Get(args, "z", 0));
        target.transform.DOBlendableLocalRotateBy(turns * 360, Get(args, "time", 1)).SetDelay(Get(args, "delay", 0));
    }
}
