using UnityEngine;

/// <summary>
/// Opens the nodes (view "Nodes/" plus the type name) inside the current frame, drawn above it,
/// so a frame change takes them with it. Each node is made once per frame.
/// </summary>
public static class NodeManager
{
    public static string currentNodeName;

    /// <summary>
    /// isCloseCurrent closes the node open now first.
    /// </summary>
    public static T OpenNode<T>(string path = null, bool isCloseCurrent = false, bool isRecordLast = false) where T : Node
    {
        Node current = FindNode(currentNodeName);
        if (isCloseCurrent && current != null && current.GetType() != typeof(T))
        {
            current.gameObject.SetActive(false);
        }

        Transform parent = FrameManager.Instance.CurrentFrame != null ? FrameManager.Instance.CurrentFrame.transform : FrameManager.Instance.transform;
        T node = parent.GetComponentInChildren<T>(true);
        if (node == null)
        {
            GameObject obj = BundleManager.Instance.GetGameObject("Nodes/" + typeof(T).Name);
            UIUtils.AttachAndReset(obj, parent, typeof(T).Name);
            node = obj.GetComponent<T>();
            node.Init();
        }
        currentNodeName = node.name;
        node.Open();
        return node;
    }

    public static void CloseTargetNode(string name)
    {
        Node node = FindNode(name);
        if (node != null && node.gameObject.activeSelf)
        {
            node.Close();
        }
    }

    public static void Closed(Node node)
    {
        if (node.name == currentNodeName)
        {
            currentNodeName = null;
        }
    }

    static Node FindNode(string name)
    {
        FrameManager frames = FrameManager.Instance;
        if (string.IsNullOrEmpty(name) || frames.CurrentFrame == null)
        {
            return null;
        }
        Transform t = frames.CurrentFrame.transform.Find(name);
        return t != null ? t.GetComponent<Node>() : null;
    }
}
