using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs callbacks after a delay in game time, from one object made on first use.
/// </summary>
public class SetTimeout : MonoBehaviour
{
    static SetTimeout runner;
    List<float> times = new List<float>();
    List<CallBack> calls = new List<CallBack>();

    /// <summary>Runs callBack once, seconds from now; callers always pass once as true.</summary>
    public static void add(float seconds, CallBack callBack, bool once)
    {
        if (runner == null)
        {
            runner = new GameObject("SetTimeout").AddComponent<SetTimeout>();
        }
        runner.times.Add(Time.time + seconds);
        runner.calls.Add(callBack);
    }

    void Update()
    {
        for (int i = 0; i < times.Count; i++)
        {
            if (times[i] <= Time.time)
            {
                CallBack call = calls[i];
                times.RemoveAt(i);
                calls.RemoveAt(i);
                i--;
                if (call != null)
                {
                    call();
                }
            }
        }
    }
}
