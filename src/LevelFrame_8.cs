/*
 * Telescoping door puzzle. The slide lock is initialized on open and resynced on every reset, and
 * clicking the door opens the first panel.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 伸缩门
/// </summary>
public class LevelFrame_8 : LevelFrame
{
	public HuaDongSuo keyManager;

	public override void Open()
	{
		base.Open();
		keyManager.Init();

		//============

		UGUIEventListener.Get(doorGroup.gameObject).onClick += (go) =>
		{
			CurPanel = panels[0];
		};
	}

	public override void ResetFrame()
	{
		base.ResetFrame();

		keyManager.Sync();
	}

}
