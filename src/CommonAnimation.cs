using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// With two or more points, moves the object along them over time, then runs pointEndAction. With
/// fewer, grows its scale from 0 to 1 over time, then runs sizeEndAction. Plays on enable when
/// isAutoPlay is set.
/// </summary>
public class CommonAnimation : MonoBehaviour
{
    public List<Vector3> pointList = new List<Vector3>();
    public float time = 1f;
    public bool isAutoPlay;
    public CallBack pointEndAction;
    public CallBack sizeEndAction;

    bool isPlaying;
    float passTime;

    void OnEnable()
    {
        if (isAutoPlay)
        {
            Play();
        }
    }

    public void Play()
    {
        passTime = 0;
        isPlaying = true;
        Sync();
    }

    public void Pause()
    {
        isPlaying = false;
    }

    void Update()
    {
        if (!isPlaying)
        {
            return;
        }
        passTime += Time.deltaTime;
        Sync();
        if (passTime >= time)
        {
            isPlaying = false;
            CallBack end = pointList.Count >= 2 ? pointEndAction : sizeEndAction;
            if (end != null)
            {
                end();
            }
        }
    }

    /// <summary>Puts the object where the animation is after passTime.</summary>
    void Sync()
    {
        float t = time > 0 ? Mathf.Clamp01(passTime / time) : 1;
        if (pointList.Count >= 2)
        {
            // Each leg between two points takes an equal share of the time.
            float leg = t * (pointList.Count - 1);
            int i = (int)leg;
            if (i > pointList.Count - 2)
            {
                i = pointList.Count - 2;
            }
            transform.localPosition = Vector3.Lerp(pointList[i], pointList[i + 1], leg - i);
        }
        else
        {
            transform.localScale = Vector3.one * t;
        }
    }
}
