// Stand-in for Unity's UI package and events: graphics, Button, mesh effects and UnityEvent.
// Nothing is drawn: the engine's canvas renderer would call ModifyMesh; here the host's part does.
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine
{
    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() => enabled && gameObject.activeInHierarchy;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        /// <summary>
        /// A plain field here, so setting it triggers nothing, while in Unity color is a property
        /// whose setter marks the graphic's vertices dirty so that its mesh is rebuilt.
        /// </summary>
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class RawImage : Graphic
    {
        public Texture texture;
    }

    /// <summary>The host's part clicks it with onClick.Invoke().</summary>
    public class Button : UIBehaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent : UnityEvent { }
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        public abstract void ModifyMesh(VertexHelper vh);
    }

    /// <summary>A mesh as a stream of triangles, three vertices each.</summary>
    public class VertexHelper
    {
        private readonly List<UIVertex> stream = new List<UIVertex>();

        public void GetUIVertexStream(List<UIVertex> vertices)
        {
            vertices.Clear();
            vertices.AddRange(stream);
        }

        public void Clear() => stream.Clear();
        public void AddUIVertexTriangleStream(List<UIVertex> vertices) => stream.AddRange(vertices);
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        private readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => calls.Add(call);
        public void RemoveAllListeners() => calls.Clear();

        public void Invoke()
        {
            foreach (UnityAction call in calls.ToArray())
                call();
        }
    }

    public abstract class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void RemoveAllListeners() => calls.Clear();

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in calls.ToArray())
                call(arg0);
        }
    }
}

namespace UnityEngine.Analytics
{
    /// <summary>Stand-in for the analytics service: each event is written to the log.</summary>
    public static class Analytics
    {
        /// <summary>
        /// Returns nothing, where Unity's Analytics.CustomEvent returns an AnalyticsResult.
        /// </summary>
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            var parameters = new List<string>();
            foreach (KeyValuePair<string, object> parameter in eventData)
                parameters.Add(parameter.Key + "=" + parameter.Value);
            Debug.Log("Analytics event " + customEventName + ": " + string.Join(", ", parameters));
        }
    }
}
