// Stand-in for the Unity engine: the plain files under Assets/ that take the place of prefabs and of the
// static data bundle's tables.
//
// A view (a prefab; Assets/Resources/X/Y.prefab, or <bundle folder>/<name>.prefab) is UTF-8 text, one object a line,
// indented two spaces per depth; the first line is the root:
//     Name : ComponentType, ComponentType        (an object with no components: just  Name)
// A line "- field = value", indented one level deeper than its object, sets a field (public or [SerializeField])
// of the first of the object's components that has it. Values: an int or float, true/false, "string" (\" \\ \n),
// @path (an object of this view by its path from the root, e.g. @Panel/Close; @ alone is the root; for a field of a
// Component type, that object's component of the field's type), @path:Method (an EventDelegate: the method, taking
// nothing, of the first of that object's scripts that has it, e.g. - onClick = [@:OnCloseClicked]; @path:Method(@path)
// hands the method taking one parameter that object's component of the parameter's type), [v, v, ...] (an array or
// List), {field = v; field = v} (an object of a [Serializable] class, as a list's element; a Vector3: {x = 1; z = 1}).
// An enum field takes its member's name or number. Component types are looked up by name in all loaded assemblies,
// the global namespace first, then UnityEngine. "- localPosition = [x, y, z]" places the object in its parent;
// "- layer = NAME" puts the object on that layer;
// "- field = null" leaves a reference field empty, as a prefab may (Instantiate gives it no blank child);
// "- active = false" makes it inactive (as a prefab's template objects are: a clone of one of its children is active).
// A view whose root is an NGUI UIPanel has all its objects on the UI layer.
//
// A table of the static data bundle: when a component of an object of a bundle's view has a public field `array`,
// an array of a [Serializable] class, and the bundle folder holds <ObjectName>.txt, `array` is read from it:
// tab-separated, the first line the element's public field names, then one row a line; an empty cell keeps the
// field's default; int[] and string[] cells are comma-separated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    internal static class Views
    {
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        internal static GameObject Load(string file, string tableFolder)
        {
            List<(int depth, GameObject obj)> stack = new List<(int, GameObject)>();
            List<(Component c, FieldInfo f, string value)> refs = new List<(Component, FieldInfo, string)>();
            GameObject root = null;
            int lineNo = 0;
            foreach (string raw in File.ReadAllLines(file, Encoding.UTF8))
            {
                lineNo++;
                string line = raw.TrimEnd('\r');
                if (line.Trim().Length == 0) continue;
                int spaces = line.Length - line.TrimStart(' ').Length;
                int depth = spaces / 2;
                string text = line.Trim();
                if (text.StartsWith("- "))
                {
                    GameObject owner = At(stack, depth - 1) ?? throw Bad(file, lineNo, "a field line with no object above it");
                    int eq = text.IndexOf('=');
                    if (eq < 0) throw Bad(file, lineNo, "no '=' in a field line");
                    string name = text.Substring(2, eq - 2).Trim(), value = text.Substring(eq + 1).Trim();
                    if (name == "active")
                    {
                        owner.activeSelfFlag = bool.Parse(value);
                        continue;
                    }
                    if (name == "layer")
                    {
                        owner.layer = LayerMask.NameToLayer(value);
                        continue;
                    }
                    if (name == "localPosition")
                    {
                        float[] xyz = (float[])Convert(value, typeof(float[]), null);
                        owner.transform.localPosition = new Vector3(xyz[0], xyz[1], xyz[2]);
                        continue;
                    }
                    (Component c, FieldInfo f) = FindField(owner, name);
                    if (f == null) throw Bad(file, lineNo, "no component of " + owner.name + " has a field " + name);
                    if (value == "null") (c.leftEmpty ??= new HashSet<string>()).Add(f.Name);
                    else if (value.Contains("@")) refs.Add((c, f, value));
                    else f.SetValue(c, Convert(value, f.FieldType, null));
                    continue;
                }
                int colon = text.IndexOf(':');
                string objName = colon < 0 ? text : text.Substring(0, colon).Trim();
                GameObject g = new GameObject(objName, true);
                if (root == null) { if (depth != 0) throw Bad(file, lineNo, "the root must not be indented"); root = g; }
                else
                {
                    GameObject parent = At(stack, depth - 1) ?? throw Bad(file, lineNo, "an object with no parent above it");
                    g.transform.parentTransform = parent.transform;
                    parent.transform.children.Add(g.transform);
                }
                if (colon >= 0)
                    foreach (string tn in text.Substring(colon + 1).Split(','))
                        if (tn.Trim().Length > 0)
                        {
                            Type t = FindType(tn.Trim()) ?? throw Bad(file, lineNo, "no component type " + tn.Trim());
                            if (t != typeof(Transform)) Scene.AddComponent(g, t);
                        }
                stack.RemoveAll(s => s.depth >= depth);
                stack.Add((depth, g));
            }
            if (root == null) throw new FormatException(file + ": empty view");
            // An NGUI panel's objects are saved on the UI layer, where the UI camera sees them.
            if (root.GetComponent<UIPanel>() != null)
                foreach (Transform t in root.GetComponentsInChildren<Transform>(true)) t.gameObject.layer = LayerMask.NameToLayer("UI");
            foreach ((Component c, FieldInfo f, string value) in refs) f.SetValue(c, Convert(value, f.FieldType, root));
            if (tableFolder != null) FillTables(root, tableFolder);
            return root;
        }

        static GameObject At(List<(int depth, GameObject obj)> stack, int depth)
        {
            foreach ((int d, GameObject o) in stack) if (d == depth) return o;
            return null;
        }

        static Exception Bad(string file, int line, string what) => new FormatException(file + ":" + line + ": " + what);

        static (Component, FieldInfo) FindField(GameObject g, string name)
        {
            foreach (Component c in g.components)
                foreach (FieldInfo f in Serialized.Fields(c.GetType()))
                    if (f.Name == name) return (c, f);
            return (null, null);
        }

        internal static Type FindType(string name)
        {
            if (types.TryGetValue(name, out Type t)) return t;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] all;
                try { all = a.GetTypes(); } catch (ReflectionTypeLoadException e) { all = Array.FindAll(e.Types, x => x != null); }
                foreach (Type x in all)
                    if (!typeof(Component).IsAssignableFrom(x)) continue;
                    else if (x.Namespace == null) types[x.Name] = x;
                    else if (x.Namespace == "UnityEngine" && !types.ContainsKey(x.Name)) types[x.Name] = x;
            }
            return types.TryGetValue(name, out t) ? t : null;
        }

        static object Convert(string v, Type type, GameObject root)
        {
            if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
            {
                Type et = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                List<string> items = SplitList(v);
                IList list = type.IsArray ? Array.CreateInstance(et, items.Count) : (IList)Activator.CreateInstance(type);
                for (int i = 0; i < items.Count; i++)
                {
                    object o = Convert(items[i], et, root);
                    if (type.IsArray) list[i] = o; else list.Add(o);
                }
                return list;
            }
            if (v.StartsWith("@") && type == typeof(EventDelegate))
            {
                int open = v.IndexOf('(');
                string argument = open < 0 ? null : v.Substring(open + 1, v.Length - open - 2);
                if (open >= 0) v = v.Substring(0, open);
                int colon = v.LastIndexOf(':');
                string method = colon < 0 ? "" : v.Substring(colon + 1);
                GameObject owner = ((Transform)Convert(colon < 0 ? v : v.Substring(0, colon), typeof(Transform), root)).gameObject;
                MonoBehaviour target = owner.components.Find(c => c is MonoBehaviour mb && Messages.Has(mb, method)) as MonoBehaviour;
                if (target == null) throw new FormatException("no script of " + owner.name + " has a method " + method + " in the view " + root.name);
                if (argument == null) return new EventDelegate(target, method);
                Type parameter = Array.Find(target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic),
                    m => m.Name == method && m.GetParameters().Length == 1).GetParameters()[0].ParameterType;
                return new EventDelegate(target, method, new[] { new EventDelegate.Parameter { obj = (Object)Convert(argument, parameter, root) } });
            }
            if (v.StartsWith("@"))
            {
                string path = v.Substring(1);
                Transform t = path.Length == 0 ? root.transform : root.transform.Find(path);
                if (t == null) throw new FormatException("no object " + path + " in the view " + root.name);
                if (type == typeof(GameObject)) return t.gameObject;
                Component c = t.gameObject.GetComponent(type);
                if (c == null) throw new FormatException("the object " + path + " has no " + type.Name);
                return c;
            }
            if (v.StartsWith("\"")) return Unquote(v);
            if (v.StartsWith("{"))
            {
                object o = Serialized.New(type);
                foreach (string pair in v.Substring(1, v.Length - 2).Split(';', StringSplitOptions.RemoveEmptyEntries))
                {
                    FieldInfo f = type.GetField(pair.Split('=')[0].Trim()) ?? throw new FormatException("no field in " + type.Name + ": " + pair);
                    f.SetValue(o, Convert(pair.Substring(pair.IndexOf('=') + 1).Trim(), f.FieldType, root));
                }
                return o;
            }
            return Scalar(v, type);
        }

        static object Scalar(string v, Type type)
        {
            if (type.IsEnum) return int.TryParse(v, out int n) ? Enum.ToObject(type, n) : Enum.Parse(type, v);
            if (type == typeof(string)) return v;
            return System.Convert.ChangeType(v, type, CultureInfo.InvariantCulture);
        }

        static string Unquote(string v)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 1; i < v.Length - 1; i++)
            {
                char ch = v[i];
                if (ch == '\\' && i + 1 < v.Length - 1) { ch = v[++i]; if (ch == 'n') ch = '\n'; }
                sb.Append(ch);
            }
            return sb.ToString();
        }

        static List<string> SplitList(string v)
        {
            List<string> items = new List<string>();
            string inner = v.Trim();
            if (!inner.StartsWith("[") || !inner.EndsWith("]")) throw new FormatException("not a list: " + v);
            inner = inner.Substring(1, inner.Length - 2);
            int level = 0, start = 0;
            bool quoted = false;
            for (int i = 0; i <= inner.Length; i++)
            {
                if (i == inner.Length || (inner[i] == ',' && level == 0 && !quoted))
                {
                    string item = inner.Substring(start, i - start).Trim();
                    if (item.Length > 0) items.Add(item);
                    start = i + 1;
                    continue;
                }
                char ch = inner[i];
                if (ch == '\\' && quoted) i++;
                else if (ch == '"') quoted = !quoted;
                else if (!quoted && (ch == '[' || ch == '{')) level++;
                else if (!quoted && (ch == ']' || ch == '}')) level--;
            }
            return items;
        }

        static void FillTables(GameObject root, string folder)
        {
            foreach (GameObject g in Scene.Subtree(root, true))
            {
                string file = Path.Combine(folder, g.name + ".txt");
                if (!File.Exists(file)) continue;
                foreach (Component c in g.components)
                {
                    FieldInfo f = c.GetType().GetField("array", BindingFlags.Instance | BindingFlags.Public);
                    if (f == null || !f.FieldType.IsArray || !f.FieldType.GetElementType().IsDefined(typeof(SerializableAttribute), false)) continue;
                    f.SetValue(c, ReadTable(file, f.FieldType.GetElementType()));
                }
            }
        }

        static Array ReadTable(string file, Type element)
        {
            string[] lines = File.ReadAllLines(file, Encoding.UTF8);
            if (lines.Length == 0) return Array.CreateInstance(element, 0);
            string[] head = lines[0].TrimEnd('\r').Split('\t');
            FieldInfo[] fields = new FieldInfo[head.Length];
            for (int i = 0; i < head.Length; i++) fields[i] = element.GetField(head[i].Trim(), BindingFlags.Instance | BindingFlags.Public);
            List<object> rows = new List<object>();
            for (int r = 1; r < lines.Length; r++)
            {
                string line = lines[r].TrimEnd('\r');
                if (line.Trim().Length == 0) continue;
                string[] cells = line.Split('\t');
                object row = Serialized.New(element);
                // As Unity's serializer leaves them, a row's strings are never null.
                foreach (FieldInfo sf in element.GetFields(BindingFlags.Instance | BindingFlags.Public))
                    if (sf.FieldType == typeof(string) && sf.GetValue(row) == null) sf.SetValue(row, "");
                for (int i = 0; i < cells.Length && i < fields.Length; i++)
                {
                    if (fields[i] == null || cells[i].Length == 0) continue;
                    Type ft = fields[i].FieldType;
                    object val = ft.IsArray
                        ? ToArray(cells[i].Split(','), ft.GetElementType())
                        : Scalar(cells[i], ft);
                    fields[i].SetValue(row, val);
                }
                rows.Add(row);
            }
            Array a = Array.CreateInstance(element, rows.Count);
            for (int i = 0; i < rows.Count; i++) a.SetValue(rows[i], i);
            return a;
        }

        static Array ToArray(string[] parts, Type et)
        {
            Array a = Array.CreateInstance(et, parts.Length);
            for (int i = 0; i < parts.Length; i++) a.SetValue(Scalar(parts[i].Trim(), et), i);
            return a;
        }
    }
}
