// Stand-in for the Unity engine's player loop (not the engine itself): the objects of the loaded
// scene, Awake, Start before the first Update, Update each frame, Destroy at the end of the frame.
// The host builds a scene, calls Awake once it is built, then Frame once a frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> s_objects = new List<GameObject>();
        internal static List<GameObject> s_destroys = new List<GameObject>();

        // The scene that Application.LoadLevel asked for, taken by the host after the frame.
        public static string s_levelToLoad;

        public static void NewScene()
        {
            s_objects.Clear();
            s_destroys.Clear();
            s_levelToLoad = null;
            Camera.main = null;
        }

        // Takes an object out of the scene: a prefab, which is only copied.
        public static void MakePrefab(GameObject go)
        {
            s_objects.Remove(go);
            foreach (Transform child in go.transform.m_children) MakePrefab(child.gameObject);
        }

        // Awake for every script of the built scene, in creation order.
        public static void Awake()
        {
            foreach (GameObject go in s_objects.ToArray()) Call(go, "Awake", false);
        }

        internal static void AwakeTree(GameObject go)
        {
            Call(go, "Awake", false);
            foreach (Transform child in go.transform.m_children) AwakeTree(child.gameObject);
        }

        public static void Frame()
        {
            GameObject[] objects = s_objects.ToArray();
            foreach (GameObject go in objects)
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.m_components.ToArray())
                {
                    if (c is MonoBehaviour mb && mb.enabled && !mb.m_started)
                    {
                        mb.m_started = true;
                        mb.Call("Start", new object[0]);
                    }
                }
            }
            foreach (GameObject go in objects)
                if (go.activeInHierarchy && !s_destroys.Contains(go)) Call(go, "Update", true);

            foreach (GameObject go in s_destroys) Remove(go);
            s_destroys.Clear();
            Input.EndFrame();
        }

        static void Call(GameObject go, string methodName, bool bStartedOnly)
        {
            foreach (Component c in go.m_components.ToArray())
                if (c is MonoBehaviour mb && (!bStartedOnly || (mb.enabled && mb.m_started))) mb.Call(methodName, new object[0]);
        }

        static void Remove(GameObject go)
        {
            s_objects.Remove(go);
            if (go.transform.m_parent != null) go.transform.m_parent.m_children.Remove(go.transform);
            foreach (Transform child in go.transform.m_children.ToArray()) Remove(child.gameObject);
        }
    }
}
