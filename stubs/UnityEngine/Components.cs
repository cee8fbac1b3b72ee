// Stand-in for Unity's engine (UnityEngine.dll), not Unity itself: the components the scripts
// read and write. Nothing is drawn or played; each keeps the state Unity would.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public int sortingOrder { get; set; }
    }

    /// <summary>Starts white and opaque.</summary>
    public class SpriteRenderer : Renderer
    {
        public Color color { get; set; } = new Color(1, 1, 1, 1);
        public Sprite sprite { get; set; }
    }

    public class ParticleRenderer : Renderer { }

    public class Sprite : Object { }

    public class Animator : Behaviour
    {
        public float speed { get; set; } = 1;
        public void SetTrigger(string name) { }
    }

    /// <summary>There is no sound here: Play marks the source as playing.</summary>
    public class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D { }

    /// <summary>The main camera is orthographic at z = -10 and maps 100 screen pixels to one world unit.</summary>
    public class Camera : Behaviour
    {
        static Camera mainCamera;

        public static Camera main
        {
            get
            {
                if (mainCamera == null)
                {
                    mainCamera = new GameObject("Main Camera", false).AddComponent<Camera>();
                    mainCamera.transform.position = new Vector3(0, 0, -10);
                }
                return mainCamera;
            }
        }

        /// <summary>z is the distance in front of the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var eye = transform.position;
            return new Vector3(eye.x + position.x / 100, eye.y + position.y / 100, eye.z + position.z);
        }
    }
}
