/*
 * Shows an item's icon loaded from Goods/ by name, and keeps the previous icon if none is found.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowNode : Node
{
	public Image icon;
	

	public void SetIcon(string goodsName)
	{
		Sprite iconSp = BundleManager.Instance.GetSprite("Goods/" + goodsName);

		if (iconSp != null)
		{
			icon.sprite = iconSp;
			icon.SetNativeSize();
		}
	}
}
