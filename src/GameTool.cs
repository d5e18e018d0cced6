using UnityEngine;

public static class GameTool
{
    /// <summary>The component T of go, added when missing.</summary>
    public static T GetCom<T>(GameObject go) where T : Component
    {
        T com = go.GetComponent<T>();
        if (com == null)
        {
            com = go.AddComponent<T>();
        }
        return com;
    }
}
