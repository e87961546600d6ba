// A plain stand-in for the parts of Unity's modules (UI, EventSystems, SceneManagement) that the game's scripts call, not Unity itself.
namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
    public class Image : Component { public Sprite sprite; }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }
    public class PointerEventData : BaseEventData { }

    // the event system calls these on a GameObject's triggers (Engine.Click delivers a pointer click)
    public class EventTrigger : MonoBehaviour
    {
        /// <summary>
        /// Empty here; Unity's EventTrigger runs the entries registered for each event.
        /// </summary>
        public virtual void OnPointerClick(PointerEventData eventData) { }
        public virtual void OnPointerDown(PointerEventData eventData) { }
        public virtual void OnPointerEnter(PointerEventData eventData) { }
        public virtual void OnPointerExit(PointerEventData eventData) { }
        public virtual void OnPointerUp(PointerEventData eventData) { }
        public virtual void OnSelect(BaseEventData eventData) { }
        public virtual void OnUpdateSelected(BaseEventData eventData) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    // scenes are not written: a scene is its name in Engine.buildList, and Engine.buildScene makes its objects
    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { name = Engine.buildList[Engine.activeScene], buildIndex = Engine.activeScene }; }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return Engine.loading = new AsyncOperation { sceneIndex = sceneBuildIndex }; }
    }
}
