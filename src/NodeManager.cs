using UnityEngine;

/// <summary>
/// Opens the nodes (view "Nodes/" plus the type name) inside the current frame, drawn above it,
/// so a frame change takes them with it. Each node is made once per frame.
/// </summary>
public static class NodeManager
{
    public static string currentNodeName;
    static Node lastNode;

    /// <summary>
    /// isCloseCurrent closes the node open now first; isRecordLast keeps it so that closing the
    /// new node with isOpenLast opens it again.
    /// </summary>
    public static T OpenNode<T>(string path = null, bool isCloseCurrent = false, bool isRecordLast = false) where T : Node
    {
        Node current = FindNode(currentNodeName);
        if (current != null && current.gameObject.activeSelf && !(current is T))
        {
            if (isCloseCurrent)
            {
                current.gameObject.SetActive(false);
            }
            lastNode = isRecordLast ? current : null;
        }

        Transform parent = FrameManager.Instance.CurrentFrame != null ? FrameManager.Instance.CurrentFrame.transform : FrameManager.Instance.transform;
        T node = parent.GetComponentInChildren<T>(true);
        if (node == null)
        {
            GameObject obj = BundleManager.Instance.GetGameObject(path ?? "Nodes/" + typeof(T).Name);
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

    internal static void Closed(Node node, bool isOpenLast)
    {
        if (node.name == currentNodeName)
        {
            currentNodeName = null;
        }
        if (isOpenLast && lastNode != null)
        {
            currentNodeName = lastNode.name;
            lastNode.Open();
        }
        lastNode = null;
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
