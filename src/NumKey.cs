/*
 * A single keypad button: Init stores its key type and callback, and each click passes that key
 * type back to the callback.
 */
using UnityEngine;

public class NumKey : MonoBehaviour
{
    public KeyType keyType;
    CallBack<KeyType> callBack;
    public void Init(KeyType type, CallBack<KeyType> call)
    {
        keyType = type;
        callBack = call;
        UGUIEventListener.Get(gameObject, AudioManager.AudioSoundType.anniu2).onClick = delegate (GameObject go)
         {
             if (callBack != null)
             {
                 callBack(keyType);
             }
         };
    }
}
