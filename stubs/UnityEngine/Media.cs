// Stand-in for the Unity engine: the art and sound of UnityEngine (Sprite, Font, Material, Texture, FilterMode,
// SpriteRenderer, AudioClip, AudioSource, Camera; only what the game calls). No art is loaded or shown and no
// sound is played: a Sprite, Font or AudioClip is a blank placeholder, an AudioSource records what it plays.
namespace UnityEngine
{
    public enum FilterMode
    {
        Point = 0,
        Bilinear = 1,
    }

    public class Texture : Object
    {
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
    }

    public class Material : Object
    {
        public Texture mainTexture { get; } = new Texture();
    }

    public sealed class Sprite : Object
    {
    }

    public sealed class Font : Object
    {
        public Material material { get; } = new Material();
    }

    public sealed class SpriteRenderer : Behaviour
    {
        public Sprite sprite { get; set; }
    }

    public sealed class AudioClip : Object
    {
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }

        public float volume { get; set; } = 1f;

        public float pitch { get; set; } = 1f;

        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = clip != null;

        public void Stop() => isPlaying = false;

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
        }
    }

    public sealed class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;

        // The first enabled camera tagged MainCamera.
        public static Camera main
        {
            get
            {
                foreach (var go in GameObject.All())
                {
                    var camera = go.tag == "MainCamera" && go.activeInHierarchy ? go.GetComponent<Camera>() : null;
                    if (camera != null && camera.enabled)
                        return camera;
                }
                return null;
            }
        }
    }
}
