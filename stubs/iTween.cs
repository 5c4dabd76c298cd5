// Small working replacement for the iTween tweening library: MoveTo (x, y), FadeTo (the renderer's
// alpha) and Hash, with time, delay and the spring ease. Each tween is an iTween component on its
// target that the frame loop updates; it ends exactly on its target value.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { spring }

    Hashtable args, from;
    string[] keys;
    float start, length;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Add(target, args, "x", "y");
    }

    public static void FadeTo(GameObject target, Hashtable args)
    {
        Add(target, args, "alpha");
    }

    static void Add(GameObject target, Hashtable args, params string[] keys)
    {
        keys = Array.FindAll(keys, args.Contains);
        if (Number(args, "time") == 0 && Number(args, "delay") == 0)
        {
            foreach (string key in keys)
                Set(target, key, Number(args, key));
            return;
        }
        iTween tween = target.AddComponent<iTween>();
        tween.args = args;
        tween.keys = keys;
        tween.start = Time.time + Number(args, "delay");
        tween.length = Number(args, "time");
    }

    void Update()
    {
        if (Time.time < start)
            return;
        if (from == null)
        {
            from = new Hashtable();
            foreach (string key in keys)
                from[key] = Get(gameObject, key);
        }
        float p = length > 0 ? Math.Min(1, (Time.time - start) / length) : 1;
        // The spring overshoots the target and settles back onto it.
        float eased = args.Contains("easetype") ? (float)(1 - Math.Cos(p * 2.5 * Math.PI) * (1 - p) * (1 - p)) : p;
        foreach (string key in keys)
        {
            float value = (float)from[key];
            Set(gameObject, key, p < 1 ? value + (Number(args, key) - value) * eased : Number(args, key));
        }
        if (p >= 1)
            Destroy(this);
    }

    static float Number(Hashtable args, string key)
    {
        return args.Contains(key) ? Convert.ToSingle(args[key]) : 0;
    }

    static float Get(GameObject target, string key)
    {
        return key == "x" ? target.transform.position.x : key == "y" ? target.transform.position.y : target.renderer.material.color.a;
    }

    static void Set(GameObject target, string key, float value)
    {
        if (key == "x")
            target.transform.position.x = value;
        else if (key == "y")
            target.transform.position.y = value;
        else
            target.renderer.material.color.a = value;
    }
}
