using UnityEngine;

public static class UIUtils
{
    /// <summary>
    /// Parents go under parent with its local position, rotation and scale reset, named name when
    /// one is given.
    /// </summary>
    public static void AttachAndReset(GameObject go, Transform parent, string name = null)
    {
        go.transform.SetParent(parent, false);
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.Euler(0, 0, 0);
        go.transform.localScale = Vector3.one;
        if (name != null)
        {
            go.name = name;
        }
    }
}
