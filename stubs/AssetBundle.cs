// Stand-in for Unity's AssetBundle: a bundle is a folder. A GameObject asset is a view, a .json
// file that the loader below turns into an object tree; a Sprite is a placeholder file named as
// the sprite. Names are compared without case; a name with no file gives null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        string folder;
        readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Takes a folder and gives null when the path is not one, unlike Unity, whose LoadFromFile
        /// reads a bundle archive file.
        /// </summary>
        public static AssetBundle LoadFromFile(string path)
        {
            return Directory.Exists(path) ? new AssetBundle { folder = path, name = Path.GetFileName(path) } : null;
        }

        public T LoadAsset<T>(string name) where T : Object
        {
            string key = typeof(T).Name + ":" + name;
            if (!loaded.TryGetValue(key, out var asset))
            {
                bool view = typeof(T) == typeof(GameObject);
                // Any type but GameObject is read as a Sprite that only carries the file's name,
                // with no texture, so LoadAsset of another type gives null here, unlike Unity,
                // which loads any asset type from the bundle.
                string file = AssetFiles.Find(folder, name, view ? new[] { ".json" } : null);
                if (file != null && !view) asset = new Sprite { name = Path.GetFileNameWithoutExtension(file) };
                if (file != null && view) asset = new ViewLoader(this).Load(File.ReadAllText(file), Path.GetFileNameWithoutExtension(file));
                loaded[key] = asset;
            }
            return asset as T;
        }
    }

    // A view: an object with "name", "tag", "active", "pos" [x, y], "size" [w, h], "rot" (z degrees),
    // "children" [...], and one key per component type holding its field values. A reference is
    // a name in the view (or a path from its root, "" for the root); a sprite is its name in the
    // bundle. A reference field that a game script's component leaves out takes the object below
    // it named after the field, or else a new child of that name, with the field's component type.
    class ViewLoader
    {
        readonly AssetBundle bundle;
        readonly List<Action> links = new List<Action>();
        readonly List<(Component comp, HashSet<string> given)> scripts = new List<(Component, HashSet<string>)>();
        GameObject root;

        internal ViewLoader(AssetBundle bundle) { this.bundle = bundle; }

        internal GameObject Load(string json, string fileName)
        {
            using var doc = JsonDocument.Parse(json, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true });
            root = Build(doc.RootElement, fileName, null);
            foreach (var link in links) link();
            foreach (var (comp, given) in scripts.ToList()) MakeLeftOut(comp, given, 0);
            return root;
        }

        GameObject Build(JsonElement e, string name, Transform parent)
        {
            var go = new GameObject(e.TryGetProperty("name", out var n) ? n.GetString() : name, false);
            if (parent != null) go.transform.SetParent(parent, false);
            var rt = (RectTransform)go.transform;
            foreach (var p in e.EnumerateObject())
            {
                switch (p.Name)
                {
                    case "name": break;
                    case "tag": go.tag = p.Value.GetString(); break;
                    case "active": if (!p.Value.GetBoolean()) go.SetActive(false); break;
                    case "pos": rt.localPosition = (Vector3)Value(p.Value, typeof(Vector3)); break;
                    case "size": rt.sizeDelta = (Vector2)Value(p.Value, typeof(Vector2)); break;
                    case "rot": rt.localEulerAngles = new Vector3(0, 0, p.Value.GetSingle()); break;
                    case "children": foreach (var c in p.Value.EnumerateArray()) Build(c, "GameObject", go.transform); break;
                    default: AddComponent(go, p.Name, p.Value); break;
                }
            }
            return go;
        }

        void AddComponent(GameObject go, string typeName, JsonElement fields)
        {
            Type type = TypeNamed(typeName) ?? throw new InvalidDataException("no component type " + typeName);
            Component comp = type == typeof(RectTransform) ? go.transform : go.GetComponent(type) ?? go.AddComponent(type);
            var given = new HashSet<string>();
            foreach (var p in fields.EnumerateObject())
            {
                given.Add(p.Name);
                var value = p.Value;
                var field = type.GetField(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                var prop = field == null ? type.GetProperty(p.Name) : null;
                Type ft = field?.FieldType ?? prop?.PropertyType ?? throw new InvalidDataException(typeName + " has no field " + p.Name);
                links.Add(() => { object v = Value(value, ft); if (field != null) field.SetValue(comp, v); else prop.SetValue(comp, v); });
            }
            if (type.Assembly != typeof(Object).Assembly) scripts.Add((comp, given));
        }

        // Reference fields the view leaves out take the object named after the field, made when
        // missing; lists left out become empty, as Unity's serializer makes them.
        void MakeLeftOut(Component comp, HashSet<string> given, int depth)
        {
            foreach (var f in Cloner.SerializedFields(comp.GetType()))
            {
                if (given.Contains(f.Name) || f.GetValue(comp) != null) continue;
                Type ft = f.FieldType;
                if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(comp, Activator.CreateInstance(ft));
                else if (ft.IsArray) f.SetValue(comp, Array.CreateInstance(ft.GetElementType(), 0));
                else if (depth < 3 && (ft == typeof(GameObject) || (typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract)))
                {
                    // A reference field that a view leaves unset gets an object named after it,
                    // found below or newly made, unlike Unity, where an unset reference in a
                    // prefab stays null.
                    var named = Host.Walk(comp.gameObject).Skip(1).FirstOrDefault(g => g.name == f.Name);
                    var child = named ?? new GameObject(f.Name, false);
                    if (named == null) child.transform.SetParent(comp.transform, false);
                    if (ft == typeof(GameObject)) { f.SetValue(comp, child); continue; }
                    var made = typeof(Transform).IsAssignableFrom(ft) ? child.transform : child.GetComponent(ft) ?? child.AddComponent(ft);
                    f.SetValue(comp, made);
                    if (named == null && ft.Assembly != typeof(Object).Assembly) MakeLeftOut(made, new HashSet<string>(), depth + 1);
                }
            }
        }

        object Value(JsonElement v, Type t)
        {
            if (v.ValueKind == JsonValueKind.Null) return null;
            if (t == typeof(GameObject)) return Resolve(v.GetString());
            if (typeof(Component).IsAssignableFrom(t))
            {
                var go = Resolve(v.GetString());
                return typeof(Transform).IsAssignableFrom(t) ? go.transform : go.GetComponent(t) ?? throw new InvalidDataException(v.GetString() + " has no " + t.Name);
            }
            if (t == typeof(Sprite)) return bundle.LoadAsset<Sprite>(v.GetString());
            if (t == typeof(string)) return v.GetString();
            if (t == typeof(bool)) return v.GetBoolean();
            if (t == typeof(int)) return v.GetInt32();
            if (t == typeof(float)) return v.GetSingle();
            if (t.IsEnum) return Enum.Parse(t, v.GetString());
            if (t == typeof(Vector2) || t == typeof(Vector3))
            {
                var a = v.EnumerateArray().Select(x => x.GetSingle()).ToArray();
                var v3 = new Vector3(a[0], a[1], a.Length > 2 ? a[2] : 0);
                return t == typeof(Vector2) ? (object)(Vector2)v3 : v3;
            }
            if (t == typeof(Color))
            {
                string hex = v.GetString().TrimStart('#');
                Func<int, float> c = i => i < hex.Length ? Convert.ToInt32(hex.Substring(i, 2), 16) / 255f : 1;
                return new Color(c(0), c(2), c(4), c(6));
            }
            if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
            {
                Type item = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(item));
                foreach (var x in v.EnumerateArray()) list.Add(Value(x, item));
                if (!t.IsArray) return list;
                var array = Array.CreateInstance(item, list.Count);
                list.CopyTo(array, 0);
                return array;
            }
            throw new InvalidDataException("can't read a " + t.Name);
        }

        GameObject Resolve(string path)
        {
            if (path == "") return root;
            var found = path.Contains('/') ? root.transform.Find(path)?.gameObject : Host.Walk(root).FirstOrDefault(g => g.name == path);
            return found ?? throw new InvalidDataException("no object " + path + " in view " + root.name);
        }

        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        static Type TypeNamed(string name)
        {
            if (!types.TryGetValue(name, out var type))
                types[name] = type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(Types)
                    .FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
            return type;
        }

        static IEnumerable<Type> Types(Assembly a)
        {
            try { return a.GetTypes(); }
            catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
        }
    }
}
