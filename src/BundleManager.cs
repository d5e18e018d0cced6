using UnityEngine;

/// <summary>
/// Reads views and sprites from the bundle in the streaming assets folder, kept in
/// MainController.commonBundle once loaded.
/// </summary>
public class BundleManager : Singleton<BundleManager>
{
    AssetBundle Bundle
    {
        get
        {
            if (!MainController.Instance.commonBundle)
            {
                MainController.Instance.commonBundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath);
            }
            return MainController.Instance.commonBundle;
        }
    }

    /// <summary>A new instance of the view at path, or null.</summary>
    public GameObject GetGameObject(string path)
    {
        GameObject prefab = Bundle.LoadAsset<GameObject>(path);
        return prefab != null ? Object.Instantiate(prefab) : null;
    }

    public Sprite GetSprite(string path)
    {
        return Bundle.LoadAsset<Sprite>(path);
    }
}
