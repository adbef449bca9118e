// Stand-in for the iTween tweening library: RotateBy only. The component waits "delay" seconds, then
// turns its object about z by "z" whole turns at "speed" degrees a second; destroying it stops it.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    float delay, degrees, duration, elapsed;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            table[args[i]] = args[i + 1];
        return table;
    }

    public static void RotateBy(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.delay = Convert.ToSingle(args["delay"] ?? 0f);
        tween.degrees = Convert.ToSingle(args["z"] ?? 0f) * 360f;
        tween.duration = Math.Abs(tween.degrees) / Convert.ToSingle(args["speed"]);
    }

    void Update()
    {
        float before = Math.Min(Math.Max(elapsed - delay, 0f), duration);
        elapsed += Time.deltaTime;
        float after = Math.Min(Math.Max(elapsed - delay, 0f), duration);
        if (after > before)
            transform.Rotate(0f, 0f, degrees * (after - before) / duration);
        if (elapsed - delay >= duration)
            Destroy(this);
    }
}
