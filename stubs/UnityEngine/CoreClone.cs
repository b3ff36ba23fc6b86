// Stand-in for the engine's Instantiate: copies a hierarchy and the fields the engine would serialize, re-pointing inner references.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public partial class Object
    {
        public static Object Instantiate(Object original) => Clone(original, null, false, default, default);
        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, false, default, default);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            (T)Clone(original, null, true, position, rotation);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object =>
            (T)Clone(original, parent, true, position, rotation);

        static Object Clone(Object original, Transform parent, bool place, Vector3 position, Quaternion rotation)
        {
            if (!Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            var src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null)
            {
                // The engine copies an asset that is not in a scene, such as a ScriptableObject,
                // through its serialized fields; this member copy is shallow, so its lists, arrays
                // and class fields stay shared with the original.
                var o = (Object)original.MemberwiseClone();
                o.id = ++nextId;
                return o;
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(object, object)>();
            GameObject copy;
            Host.defer++;
            try
            {
                copy = CopyTree(src, map, pairs);
                foreach (var (s, d) in pairs) CopyFields(s, d, map);
                copy._name = src._name + "(Clone)";
                if (parent != null) copy.transform.SetParent(parent, false);
                if (place) { copy.transform.position = position; copy.transform.rotation = rotation; }
            }
            finally { Host.defer--; }
            Host.SyncTree(copy);
            return (Object)map[original];
        }

        static GameObject CopyTree(GameObject s, Dictionary<object, object> map, List<(object, object)> pairs)
        {
            var d = new GameObject(s._name, s.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes)
            { tag = s.tag, layer = s.layer, active = s.active };
            map[s] = d;
            for (int i = 0; i < s.comps.Count; i++)
            {
                var c = i == 0 ? d.transform : (Component)Activator.CreateInstance(s.comps[i].GetType(), true);
                if (i > 0) { c.go = d; d.comps.Add(c); }
                map[s.comps[i]] = c;
                pairs.Add((s.comps[i], c));
            }
            foreach (var ch in s.transform.children)
            {
                var cd = CopyTree(ch.go, map, pairs).transform;
                cd._parent = d.transform;
                d.transform.children.Add(cd);
            }
            return d;
        }

        static readonly Assembly stubs = typeof(Object).Assembly;
        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

        // Stand-in types: every field but [NonSerialized] ones. Game types: what the engine serializes.
        static FieldInfo[] Fields(Type type)
        {
            if (fieldCache.TryGetValue(type, out var fs)) return fs;
            var list = new List<FieldInfo>();
            for (var k = type; k != null && k != typeof(object); k = k.BaseType)
                foreach (var f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute), false) && (k.Assembly == stubs ||
                        ((f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !f.IsInitOnly && Serialized(f.FieldType))))
                        list.Add(f);
            return fieldCache[type] = list.ToArray();
        }

        static bool Serialized(Type t) =>
            t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || Deep(t) ||
            (t.IsArray && t.GetArrayRank() == 1 && Serialized(t.GetElementType())) ||
            (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && Serialized(t.GetGenericArguments()[0]));

        static bool Deep(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || typeof(Delegate).IsAssignableFrom(t) || typeof(Object).IsAssignableFrom(t)) return false;
            if (t.Assembly == stubs) return true;
            var a = t.Assembly.GetName().Name;
            return t.IsDefined(typeof(SerializableAttribute), false) && !a.StartsWith("System") && !a.StartsWith("Microsoft") && a != "mscorlib";
        }

        static void CopyFields(object s, object d, Dictionary<object, object> map)
        {
            foreach (var f in Fields(s.GetType())) f.SetValue(d, Copy(f.GetValue(s), map));
        }

        static object Copy(object v, Dictionary<object, object> map)
        {
            switch (v)
            {
                // The engine's copy gives a null field of a [Serializable] class type a new
                // default instance; here it stays null.
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case string _: return v;
                case Delegate del:
                    return Delegate.Combine(del.GetInvocationList().Select(x =>
                        x.Target != null && map.TryGetValue(x.Target, out var nt) ? Delegate.CreateDelegate(x.GetType(), nt, x.Method) : x).ToArray());
                case Array a:
                    var arr = (Array)a.Clone();
                    if (!a.GetType().GetElementType().IsPrimitive)
                        for (int i = 0; i < a.Length; i++) arr.SetValue(Copy(a.GetValue(i), map), i);
                    return arr;
                case IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    var nl = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var x in l) nl.Add(Copy(x, map));
                    return nl;
            }
            var t = v.GetType();
            if (!Deep(t)) return v;
            if (t.IsValueType) { CopyFields(v, v, map); return v; }
            // The engine copies a [Serializable] class inline for each field that holds it, so two
            // fields sharing one instance end with two copies; this map keeps them sharing one
            // copy.
            if (map.TryGetValue(v, out var done)) return done;
            var n = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
                ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
            map[v] = n;
            CopyFields(v, n, map);
            return n;
        }
    }
}
