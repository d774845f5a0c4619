// Stand-in for the Unity engine (not Unity itself): vectors, the application and its saved
// preferences, camera, textures, physics boxes, animator and audio. Nothing is drawn or heard: the
// animator and the audio source print what they would play.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using BigGustave;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public Vector2 size => new Vector2(width, height);
    }

    public static class Application
    {
        // UNITY_PERSISTENT_DATA_PATH points it elsewhere; PlayerData under the working folder otherwise.
        public static string persistentDataPath =>
            Directory.CreateDirectory(Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH") ?? "PlayerData").FullName;

        public static void Quit()
        {
            Console.WriteLine("[app] quit");
            Engine.quit = true;
        }
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, string> values;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Dictionary<string, string> Values => values ??= File.Exists(FilePath)
            ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
            : new Dictionary<string, string>();

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key) => int.TryParse(GetString(key), out var v) ? v : 0;
        public static string GetString(string key) => Values.TryGetValue(key, out var v) ? v : "";
        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            // Each set writes the whole file at once; Unity keeps changes in memory until Save or
            // quit.
            Save();
        }

        public static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 here; in Unity the size is that of the running window.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
    }

    // An orthographic camera of one world unit a pixel, centred on its object.
    public class Camera : Behaviour
    {
        public RenderTexture targetTexture;

        public static Camera main =>
            Engine.objects.Where(o => o.activeInHierarchy && o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Vector3 ScreenToWorldPoint(Vector3 p) =>
            new Vector3(p.x - Screen.width / 2f + transform.position.x, p.y - Screen.height / 2f + transform.position.y, 0);

        /// <summary>
        /// Draws nothing, unlike Unity, which renders the camera's view into its target.
        /// </summary>
        public void Render() { }
    }

    public class Sprite : Object
    {
        public Rect rect { get; private set; }
        /// <summary>
        /// The texture and pivot are ignored and the sprite keeps only its rect, unlike Unity,
        /// which builds the sprite from the texture.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { rect = rect };
    }

    public class Texture2D : Object
    {
        public int width { get; private set; }
        public int height { get; private set; }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        /// <summary>
        /// Copies no pixels, and the PNG below carries only the size, not the texture's contents as
        /// in Unity.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { }
        public byte[] EncodeToPNG() => PngBuilder.Create(width, height, true).Save();

        public bool LoadImage(byte[] data)
        {
            // Only the size is read and true is always returned; Unity also loads the pixels and
            // gives false on data it cannot load.
            var png = Png.Open(data);
            width = png.Width;
            height = png.Height;
            return true;
        }
    }

    public class RenderTexture : Object
    {
        public RenderTexture(int width, int height, int depth) { }
    }

    public static class ScreenCapture
    {
        public static void CaptureScreenshot(string filename) =>
            File.WriteAllBytes(filename, new Texture2D(Screen.width, Screen.height).EncodeToPNG());
    }

    public class ScriptableObject : Object { }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
        public int order { get; set; }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class SerializeField : Attribute { }

    public class BoxCollider2D : Behaviour
    {
        public Vector2 size, offset;

        internal bool Overlaps(BoxCollider2D o)
        {
            Vector3 a = transform.position + offset, b = o.transform.position + o.offset;
            return Math.Abs(a.x - b.x) < (size.x + o.size.x) / 2 && Math.Abs(a.y - b.y) < (size.y + o.size.y) / 2;
        }
    }

    public class Collision2D
    {
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
        public Collision2D(GameObject other) => gameObject = other;
    }

    // Prints the states it plays; a clip that ends in an animation event calls what the host set in
    // events, half a second after it starts.
    public class Animator : Behaviour
    {
        public Dictionary<string, Action> events = new Dictionary<string, Action>();
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void Play(string stateName) => Play(stateName, -1, 0);

        public void Play(string stateName, int layer, float normalizedTime)
        {
            Console.WriteLine($"[anim] {name} {stateName}");
            if (events.TryGetValue(stateName, out var animationEvent))
                Engine.StartCoroutine(this, AtEnd(animationEvent));
        }

        static IEnumerator AtEnd(Action animationEvent)
        {
            yield return new WaitForSeconds(0.5f);
            animationEvent();
        }

        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
            Console.WriteLine($"[anim] {this.name} {name} {value}");
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine($"[audio] play {name}");
        }

        public void Stop()
        {
            if (isPlaying) Console.WriteLine($"[audio] stop {name}");
            isPlaying = false;
        }
    }
}
