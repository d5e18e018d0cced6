/*
 * In-level HUD. It shows the level number and a hint button whose image depends on whether the
 * level has hints, and it opens the menu node. It also holds up to four inventory slots, which
 * level frames fill through SetItemGoods with a callback the slot keeps.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuFrame : Frame
{
	public static MenuFrame Instance;

	public Text levelNum;
	public GameObject tiShiBtn;
	public GameObject menuBtn;
	public Transform grid;
	public SlotGoodsItem prefab;

	List<SlotGoodsItem> goodsItems;

	public override void Open()
	{
		base.Open();

		// Instance is set on the first open only and kept after that.
		if (Instance == null)
		{
			Instance = this;
		}

		UGUIEventListener.Get(tiShiBtn).onClick = (go) =>
		{
			OnClickTiShi();
		};

		UGUIEventListener.Get(menuBtn).onClick = (go) =>
		{
			NodeManager.OpenNode<MenuNode>();
		};
		// Slots are dropped on each open and rebuilt lazily by the first SetItemGoods call.
		goodsItems = new List<SlotGoodsItem>();
	}

	/// <summary>
	/// 更新显示关卡
	/// </summary>
	public void SyncLevel()
	{
		if (FrameManager.Instance.CurrentFrame != null)
		{
			int id = FrameManager.Instance.CurrentFrame.FrameLevel;
			levelNum.text = id + "";
			SetTiShiImage(id);
		}

		if (goodsItems.Count > 0)
		{
			foreach (var item in goodsItems)
			{
				item.Init();
			}
		}
	}

	/// <summary>
	///  设置物品
	/// </summary>
	/// <param name="goods"></param>
	public void SetItemGoods(GameObject goods, CallBack<string, string> callBack = null)
	{

		if (goodsItems.Count < 1)
		{
			// Four slots are created on first use, named Item0 to Item3.
			for (int i = 0; i < 4; i++)
			{
				GameObject obj = Instantiate(prefab.gameObject, grid);
				obj.name = "Item" + i;
				obj.SetActive(true);
				SlotGoodsItem slot = GameTool.GetCom<SlotGoodsItem>(obj);
				slot.Init();
				goodsItems.Add(slot);
			}
		}

		// The first empty slot is used. The picked-up object is hidden only when a slot is free;
		// otherwise it stays in the scene and the callback is not stored.
		SlotGoodsItem item = goodsItems.Find(p => !p.isGoods);
		if (item != null)
		{
			item.SetGoodsImage(goods.name, callBack);
			goods.SetActive(false);
			AudioManager.Instance.PlaySound(AudioManager.AudioSoundType.jiandao);
		}
		else
		{
			Debug.Log("使用物品已满");
		}
	}



	void OnClickTiShi()
	{
		int level = FrameManager.Instance.CurrentFrame.FrameLevel;
		var selectLevel = Singleton<DataManage>.instance.GetSelectLevel();
		SelectLevel selectLevelData = selectLevel.Find(p => p.id == level);
		// Levels flagged with hints open the hint list; other levels open TiShiNode.
		if (selectLevelData.hint)
		{
			NodeManager.OpenNode<HintNode>();
		}
		else
		{
			NodeManager.OpenNode<TiShiNode>();
		}
	}

	/// <summary>设置是否需要点击提示图片</summary>
	public void SetTiShiImage(int id)
	{
		var selectLevel = Singleton<DataManage>.instance.GetSelectLevel();
		SelectLevel selectLevelData = selectLevel.Find(p => p.id == id);
		string name = selectLevelData.hint ? "youtishi" : "wutishi";
		Sprite sp = BundleManager.Instance.GetSprite(name);
		tiShiBtn.GetComponent<Image>().sprite = sp;
		tiShiBtn.GetComponent<Image>().SetNativeSize();
	}
}
