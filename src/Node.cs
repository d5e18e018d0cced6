using UnityEngine;

/// <summary>
/// A panel opened over the current frame by NodeManager. Init runs once when it is made, Open on
/// every opening; a click on its own background closes it.
/// </summary>
public class Node : MonoBehaviour
{
    public virtual void Init()
    {
        UGUIEventListener.Get(gameObject).onClick = (go) =>
        {
            Close();
        };
    }

    public virtual void Open()
    {
        gameObject.SetActive(true);
        transform.SetAsLastSibling();
    }

    /// <summary>
    /// Hides the node. Every node closes with isOpenLast false: none opens the one before again.
    /// </summary>
    public virtual void Close(bool isOpenLast = false)
    {
        gameObject.SetActive(false);
        NodeManager.Closed(this);
    }
}
