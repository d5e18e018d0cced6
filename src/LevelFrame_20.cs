/*
 * Runs a level with a four-entry number lock on KeyData.level_20, a note that can be taken into
 * the item menu, and a door that opens panels[0] while the level is not passed.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelFrame_20 : LevelFrame
{
    public GameObject note;
   
    public NumKeyManagr keyManagr;

    public override void Open()
    {
        base.Open();
        keyManagr.Init(KeyData.level_20, null);
        keyManagr.CanShow_Num = 4;

        UGUIEventListener.Get(note, AudioManager.AudioSoundType.anniu1).onClick = go =>
        {
            // The note is handed over with a null callback, so nothing here reacts to where it is
            // used.
            MenuFrame.Instance.SetItemGoods(note,null);
        };


        UGUIEventListener.Get(doorGroup.gameObject, AudioManager.AudioSoundType.anniu1).onClick += go =>
        {
            
            if (isPass == false)
                CurPanel = panels[0];
        };

    }


    public override void ResetFrame()
    {
        base.ResetFrame();
        note.SetActive(true);
    }
}
