// Stand-in for the Unity engine's UI, navigation and scene modules.
using System;
using System.Linq;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour { public string text = ""; }
    public class Image : MonoBehaviour { public Sprite sprite; }
    public class RawImage : MonoBehaviour { public Texture texture; }
    public class Slider : MonoBehaviour { public float value; }

    /// <summary>The click, as a scene's OnClick holds it: a method of a target object with an
    /// optional argument (a copy's target follows the copy), or a plain handler.</summary>
    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public Object target;
        public string method;
        public object argument;
        public Action onClick;
        public Image image { get { return GetComponent<Image>(); } }

        internal void Click()
        {
            if (onClick != null) { Engine.Guard(onClick); return; }
            if (target == null) return;
            var m = target.GetType().GetMethods().First(x => x.Name == method && x.GetParameters().Length == (argument == null ? 0 : 1));
            Engine.Guard(() => m.Invoke(target, argument == null ? null : new[] { argument }));
        }
    }
}

namespace UnityEngine.AI
{
    /// <summary>Moves its object straight toward the destination at speed units a second of
    /// scaled time, until it is there or stopped.</summary>
    public class NavMeshAgent : Behaviour
    {
        Vector3 target;
        bool going, stopped;
        public float speed = 3.5f;
        public Vector3 destination { get { return going ? target : transform.position; } set { target = value; going = true; } }
        public bool SetDestination(Vector3 target) { destination = target; return true; }
        public void Stop() { stopped = true; }

        internal void Move()
        {
            if (!going || stopped) return;
            var d = target - transform.position;
            float left = Vector3.Distance(target, transform.position), step = speed * Time.deltaTime;
            transform.position = left <= step ? target : transform.position + d * (step / left);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) { Engine.LoadScene(sceneBuildIndex); }
        public static void LoadScene(string sceneName)
        {
            int index = Engine.scenes.FindIndex(s => s.name == sceneName);
            if (index < 0) Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
            else Engine.LoadScene(index);
        }
        public static Scene GetActiveScene() { return new Scene { name = Engine.scenes[Engine.sceneIndex].name, buildIndex = Engine.sceneIndex }; }
    }
}
