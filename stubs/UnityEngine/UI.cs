// Stand-in for the Unity engine's UI, event, scene and navigation modules, not Unity's code: the
// members the scripts call, plus the tap a button takes from the host.
using System;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public RectTransform rectTransform => transform as RectTransform;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite overrideSprite;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        /// <summary>What the scene wired to a tap (an onClick or EventTrigger entry in Unity); Host.Tap runs it.</summary>
        public Action<EventSystems.BaseEventData> onTap;
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        public GameObject selectedObject;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the frame: the old scene goes, the new one is built.</summary>
        public static void LoadScene(string sceneName) => Host.pendingScene = sceneName;
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour { }
}
