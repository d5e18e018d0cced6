/*
 * Runs a level where opening a wallet gives a card, and dropping the card on setGoods enables a
 * six-entry number lock on KeyData.level_27. ResetFrame hides the card, the opened wallet and the
 * placed card, and sets keyManagr.IsReach to false; SetCard sets it to true. IsGet makes
 * OpenWallet act only once per reset.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFrame_27 : LevelFrame
{
    public GameObject openBtn;
    public GameObject openWalletImage1;
    public GameObject cardBtn;
    public CanvasGroup setGoods;
    public CanvasGroup openWalletImage2;
    public NumKeyManagr keyManagr;
    bool IsGet { get; set; }

    public override void Open()
    {
        base.Open();
        keyManagr.Init(KeyData.level_27, null);
        keyManagr.CanShow_Num = 6;

        UGUIEventListener.Get(openBtn, AudioManager.AudioSoundType.anniu1).onClick = go =>
        {
            CurPanel = panels[0];
        };

        UGUIEventListener.Get(doorGroup.gameObject, AudioManager.AudioSoundType.anniu1).onClick += go =>
        {
            CurPanel = panels[1];
        };

        UGUIEventListener.Get(openWalletImage2.gameObject, AudioManager.AudioSoundType.anniu1).onClick = go =>
        {
            OpenWallet();
        };

        UGUIEventListener.Get(cardBtn, AudioManager.AudioSoundType.anniu1).onClick = go =>
        {
            MenuFrame.Instance.SetItemGoods(cardBtn, SetCard);
        };
        ResetFrame();

    }

    public override void ResetFrame()
    {
        base.ResetFrame();

        IsGet = false;
        setGoods.alpha = 0;
        openWalletImage2.alpha = 0;
        cardBtn.SetActive(false);
        openWalletImage1.SetActive(false);
        keyManagr.IsReach = false;
    }

    void OpenWallet()
    {
        if (IsGet)
            return;
        AudioManager.Instance.PlaySound(AudioManager.AudioSoundType.anniu1, false);
        openWalletImage1.SetActive(true);
        cardBtn.SetActive(true);
        // openWalletImage2 can still be clicked while at alpha 0, so it is IsGet, not visibility,
        // that stops the wallet opening a second time.
        openWalletImage2.alpha = 1;
        IsGet = true;
    }

    void SetCard(string card, string setCard)
    {
        // Only cardBtn placed on setGoods counts. setGoods.name is the name of the CanvasGroup's
        // GameObject.
        if (card == cardBtn.name && setCard == setGoods.name)
        {
            keyManagr.IsReach = true;
            setGoods.alpha = 1;
        }
    }
}
