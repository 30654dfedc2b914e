// Stand-in for Unity's SceneManagement, Tilemaps, UI, Events and EventSystems modules and for TextMeshPro:
// only what the scripts call. Not Unity.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { buildIndex = Host.activeScene }; }

        // Takes effect at the end of the frame.
        public static void LoadScene(int sceneBuildIndex) { Host.pendingScene = sceneBuildIndex; }
    }
}

namespace UnityEngine.Tilemaps
{
    public class TileBase : Object
    {
    }

    public class Tilemap : Behaviour
    {
        readonly Dictionary<Vector3Int, TileBase> tiles = new Dictionary<Vector3Int, TileBase>();
        readonly Dictionary<Vector3Int, Color> colors = new Dictionary<Vector3Int, Color>();

        public void SetTile(Vector3Int position, TileBase tile) { tiles[position] = tile; }

        public TileBase GetTile(Vector3Int position)
        {
            TileBase tile;
            return tiles.TryGetValue(position, out tile) ? tile : null;
        }

        /// <summary>
        /// The colour is only stored and never read back. Unity's rule of not recolouring tiles
        /// whose flags lock their colour is not applied here.
        /// </summary>
        public void SetColor(Vector3Int position, Color color) { colors[position] = color; }

        public void ClearAllTiles()
        {
            tiles.Clear();
            colors.Clear();
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool preserveAspect;
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text = "";
        public UnityEngine.Color color = UnityEngine.Color.white;
    }
}
