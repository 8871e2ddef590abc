// Stand-in for the Unity engine: the components that src/ uses. Nothing is drawn, heard or
// simulated; each keeps the state that the scripts set, for the host to read back.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Rigidbody2D : Component
    {
        // The frame moves the transform by it; nothing else acts on it.
        public Vector2 velocity;
    }

    public class Collider2D : Component
    {
        public Bounds bounds;
    }

    // What a contact hands on; the host makes it from the collider that was touched.
    public class Collision2D
    {
        public Collider2D collider;

        public Collision2D(Collider2D collider) => this.collider = collider;

        public GameObject gameObject => collider.gameObject;
    }

    public static class Physics2D
    {
        // No contacts are computed here, so there is nothing to leave out.
        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2)
        {
        }
    }

    public sealed class Animator : Component
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public float GetFloat(string name) => (float)parameters[name];
    }

    public sealed class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
        public void UnPause() => isPlaying = true;
    }

    public sealed class ParticleSystem : Component
    {
        // No particles are simulated: the spray shows by its GameObject being active.
        public void Stop()
        {
        }
    }

    public sealed class Material
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public void SetColor(string name, Color value) => colors[name] = value;
        public Color GetColor(string name) => colors[name];
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Color color;
    }

    public sealed class CanvasGroup : Component
    {
        float value = 1;

        public float alpha
        {
            get => value;
            set => this.value = Math.Clamp(value, 0f, 1f);
        }
    }

    public sealed class Camera : Component
    {
        public static Camera main => Host.objects.Find(go => go.tag == "MainCamera" && go.GetComponent<Camera>() != null)?.GetComponent<Camera>();

        // An orthographic view of a fixed 800 x 600 pixel screen, 10 units high, centred on the camera.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (position.x - 400) / 60, c.y + (position.y - 300) / 60, c.z + position.z);
        }
    }
}
