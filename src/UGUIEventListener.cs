/*
 * Turns Unity's pointer events on one object into settable callbacks; each handler calls its
 * delegate when one is set and otherwise does nothing. Get reuses a listener already on the object
 * through GameTool.GetCom, so assigning a callback through it replaces the one set before instead
 * of adding a second listener. A click plays the stored sound before onClick runs. Drag callbacks
 * get the object and the event data; onUp gets the event data only.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Pointer events of one object as callbacks. Get adds the listener or returns the one there; the
/// sound type given plays on each click.
/// </summary>
public class UGUIEventListener : MonoBehaviour, IPointerClickHandler, IPointerUpHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public CallBack<GameObject> onClick;
    public CallBack<GameObject, PointerEventData> onDragStart;
    public CallBack<GameObject, PointerEventData> onDrag;
    public CallBack<GameObject, PointerEventData> onDragEnd;
    public CallBack<PointerEventData> onUp;
    public AudioManager.AudioSoundType soundType;

    public static UGUIEventListener Get(GameObject go)
    {
        return GameTool.GetCom<UGUIEventListener>(go);
    }

    /// <summary>
    /// Overwrites any sound set before; a later Get without a sound keeps the stored one.
    /// </summary>
    public static UGUIEventListener Get(GameObject go, AudioManager.AudioSoundType soundType)
    {
        UGUIEventListener listener = Get(go);
        listener.soundType = soundType;
        return listener;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // None means silent clicks.
        if (soundType != AudioManager.AudioSoundType.None)
        {
            AudioManager.Instance.PlaySound(soundType);
        }
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (onUp != null)
        {
            onUp(eventData);
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (onDragStart != null)
        {
            onDragStart(gameObject, eventData);
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (onDrag != null)
        {
            onDrag(gameObject, eventData);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (onDragEnd != null)
        {
            onDragEnd(gameObject, eventData);
        }
    }
}
