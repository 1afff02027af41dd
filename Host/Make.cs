// Builds scene objects in code as a Unity scene file would hold them.
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Host
{
    static class Make
    {
        internal static GameObject Obj(string name, GameObject parent = null, bool active = true)
        {
            var go = new GameObject(name, typeof(RectTransform));
            if (parent != null) go.transform.SetParent(parent.transform);
            go.SetActive(active);
            return go;
        }

        internal static GameObject At(string name, GameObject parent, float x, float z, bool active = true)
        {
            var go = Obj(name, parent, active);
            go.transform.localPosition = new Vector3(x, 0, z);
            return go;
        }

        internal static T Add<T>(GameObject go) where T : Component, new() { return go.AddComponent<T>(); }

        internal static Text Text(string name, GameObject parent, string text = "", bool active = true)
        {
            var t = Add<Text>(Obj(name, parent, active));
            t.text = text;
            return t;
        }

        internal static Button Button(string name, GameObject parent, Action click, bool active = true)
        {
            var b = Add<Button>(Obj(name, parent, active));
            b.onClick = click;
            return b;
        }

        /// <summary>A button whose click calls a method of a scene object, as a persistent OnClick.</summary>
        internal static Button Button(string name, GameObject parent, Object target, string method, object argument = null)
        {
            var b = Add<Button>(Obj(name, parent));
            b.target = target; b.method = method; b.argument = argument;
            return b;
        }

        internal static GameObject Image(string name, GameObject parent, bool active = true)
        {
            var go = Obj(name, parent, active);
            Add<Image>(go);
            return go;
        }

        internal static Slider Slider(string name, GameObject parent) { return Add<Slider>(Obj(name, parent)); }

        internal static Animation Model(string name, GameObject parent, bool active = true)
        {
            return Add<Animation>(Obj(name, parent, active));
        }

        /// <summary>Sets a [SerializeField] private field, as the scene file does.</summary>
        internal static void Set(object script, string field, object value)
        {
            script.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(script, value);
        }

        /// <summary>An asset, like a prefab: no script of it runs until a copy is made.</summary>
        internal static GameObject Asset(GameObject go)
        {
            Engine.roots.Remove(go);
            go.inScene = false;
            return go;
        }
    }
}
