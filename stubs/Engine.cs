// Stand-in for the rest of UnityEngine that the game calls: assets (Sprite, AudioClip, TextAsset,
// Resources), AudioSource, Animator, Canvas, CanvasGroup, Camera, Application, Screen, Debug,
// RectTransformUtility, SystemLanguage.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class TextAsset : Object { public string text; }

    // Reads Application.dataPath/Resources: a TextAsset from a .json or .txt file, any other asset
    // from a placeholder file of that name.
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string file = AssetFiles.Find(Path.Combine(Application.dataPath, "Resources"), path, typeof(T) == typeof(TextAsset) ? new[] { ".json", ".txt" } : null);
            if (file == null) return null;
            Object asset = typeof(T) == typeof(TextAsset) ? new TextAsset { text = File.ReadAllText(file) } : (Object)Activator.CreateInstance(typeof(T));
            asset.name = Path.GetFileNameWithoutExtension(file);
            return (T)asset;
        }
    }

    static class AssetFiles
    {
        // The file at folder/path with any of the endings (any at all when null), names compared
        // without case.
        internal static string Find(string folder, string path, string[] endings)
        {
            var parts = path.Split('/');
            for (int i = 0; i < parts.Length - 1; i++)
            {
                if (!Directory.Exists(folder)) return null;
                folder = Directory.GetDirectories(folder).FirstOrDefault(d => string.Equals(Path.GetFileName(d), parts[i], StringComparison.OrdinalIgnoreCase));
                if (folder == null) return null;
            }
            if (!Directory.Exists(folder)) return null;
            return Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault(f =>
                string.Equals(Path.GetFileNameWithoutExtension(f), parts[parts.Length - 1], StringComparison.OrdinalIgnoreCase)
                && (endings == null || endings.Contains(Path.GetExtension(f).ToLowerInvariant())));
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool mute, loop, playOnAwake = true;
        bool playing;
        float started;
        // Placeholder clips have no length: a clip that does not loop plays for one second.
        public bool isPlaying { get { return playing && (loop || Time.time - started < 1); } }
        public void Play() { playing = true; started = Time.time; }
        public void Stop() { playing = false; }
        public void Pause() { playing = false; }
        public void UnPause() { playing = clip != null; }
    }

    // Nothing is drawn here, so animator parameters change nothing.
    public class Animator : Behaviour
    {
        public void SetBool(string name, bool value) { }
    }

    public class Canvas : Behaviour { }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
        public bool interactable = true;
    }

    public class Camera : Behaviour
    {
        public static Camera main { get { return null; } }
    }

    public enum SystemLanguage { Chinese, English, Japanese, Korean, ChineseSimplified, ChineseTraditional }

    public static class Application
    {
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static string dataPath = "";
        public static string persistentDataPath = "";
        public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }
        public static int targetFrameRate;
        public static bool runInBackground;
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
        public static void Quit() { Host.quit = true; }
    }

    public static class Screen
    {
        public static int width { get { return 720; } }
        public static int height { get { return 1280; } }
        public static float dpi { get { return 320; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    // Screen points are taken as world points: the canvas is not scaled here.
    public static class RectTransformUtility
    {
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = new Vector3(screenPoint.x, screenPoint.y, rect.position.z);
            return true;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = (Vector2)(new Vector3(screenPoint.x, screenPoint.y) - rect.position);
            return true;
        }
    }
}
