/*
 * Shows one level hint by loading its image from the bundle and localizing its text by id.
 */
using UnityEngine; using UnityEngine.UI;

public class HintItem : MonoBehaviour {
    public Image image;
    public Text text;

	public void Init(LevelHint hint)
    {
        Sprite sp=BundleManager.Instance.GetSprite("level/"+hint.TipImg);
        image.sprite = sp;
        text.text = LTLocalization.GetText(hint.Id.ToString());
    }
}
