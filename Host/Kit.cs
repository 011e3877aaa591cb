using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace GameHost
{
    // What a scene or prefab file holds: objects, their components and the values set on them.
    public static class Kit
    {
        public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
        {
            GameObject go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent.transform, false);
            go.transform.localPosition = new Vector3(x, y, z);
            return go;
        }

        public static GameObject Inactive(string name, GameObject parent = null)
        {
            GameObject go = Obj(name, parent);
            go.SetActive(false);
            return go;
        }

        public static T Add<T>(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) where T : Component
        {
            return Obj(name, parent, x, y, z).AddComponent<T>();
        }

        public static Text Label(string name, GameObject parent, string text = "")
        {
            Text t = Add<Text>(name, parent);
            t.text = text;
            return t;
        }

        // Text fields of owner given labels on a panel, shown while the panel is open.
        public static void Texts(Component owner, GameObject panel, params string[] fields)
        {
            foreach (string field in fields)
                owner.GetType().GetField(field).SetValue(owner, Label(field, panel));
        }

        public static BoxCollider Box(GameObject go, Vector3 center, Vector3 size, bool trigger = false)
        {
            BoxCollider box = go.AddComponent<BoxCollider>();
            box.center = center;
            box.size = size;
            box.isTrigger = trigger;
            return box;
        }

        // A scene view keeps the id set in the scene file; prefab views get theirs when instantiated.
        public static PhotonView View(GameObject go, int id = 0)
        {
            PhotonView view = go.AddComponent<PhotonView>();
            if (id != 0) view.viewID = id;
            return view;
        }

        public static AudioClip Clip(string name)
        {
            return new AudioClip(name);
        }

        // A private serialized field, as the inspector sets it.
        public static void SetField(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }

        // Gives every still-empty inspector field of c what an untouched scene element holds: GameObject fields a
        // new inactive child named after the field, engine component fields (UI, Transform, audio, camera) an active
        // child with that component, clips and sprites an asset of that name, lists an empty list. Arrays are left
        // alone; fields of the game's own types join two parts and are set by hand.
        public static void Fill(Component c)
        {
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsDefined(typeof(HideInInspector), true) || f.GetValue(c) != null)
                    continue;
                Type t = f.FieldType;
                if (t == typeof(GameObject))
                    f.SetValue(c, Inactive(f.Name, c.gameObject));
                else if (t == typeof(Transform))
                    f.SetValue(c, Obj(f.Name, c.gameObject).transform);
                else if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && t.Namespace != null && t.Namespace.StartsWith("UnityEngine"))
                    f.SetValue(c, Obj(f.Name, c.gameObject).AddComponent(t));
                else if (t == typeof(AudioClip) || t == typeof(Sprite))
                {
                    UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(t);
                    asset.name = f.Name;
                    f.SetValue(c, asset);
                }
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                    f.SetValue(c, Activator.CreateInstance(t));
            }
        }
    }
}
