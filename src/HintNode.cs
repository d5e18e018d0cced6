/*
 * Lists the current level's hints. Open filters the controller's hint list by the current frame's
 * level and fills the pre-placed hint items in order, and Close hides all of them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HintNode : Node
{
	public Transform grid;
	public List<HintItem> hintItems = new List<HintItem>();

	public override void Open()
	{
		base.Open();
		int levelIndex = FrameManager.Instance.CurrentFrame.FrameLevel;
		List<LevelHint> levelHints = MainController.Instance.levelHints.FindAll(p => p.Level == levelIndex);
		for (int i = 0; i < levelHints.Count; i++)
		{
			// The check does not depend on i, so either every hint is shown or none is, depending
			// on whether the item pool is large enough.
			if (hintItems.Count >= levelHints.Count)
			{
				hintItems[i].gameObject.SetActive(true);
				hintItems[i].Init(levelHints[i]);
			}
		}
	}

	public override void Close(bool isOpenLast = false)
	{
		base.Close(isOpenLast);
		foreach (HintItem item in hintItems)
		{
			item.gameObject.SetActive(false);
		}
	}
}
