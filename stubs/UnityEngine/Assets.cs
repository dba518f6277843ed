// Stand-in for the Unity engine: assets. Sprites, textures and clips are blank placeholders (art is
// not rebuilt); a TextAsset holds the text of a file; ScriptableObject is a plain object.
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width { get; set; } = 1;
        public int height { get; set; } = 1;
    }

    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public bool LoadImage(byte[] data) { return data != null && data.Length > 0; }
        /// <summary>A blank image: its size in two numbers, as nothing is drawn.</summary>
        public byte[] EncodeToPNG() { return System.BitConverter.GetBytes(width).Concat(System.BitConverter.GetBytes(height)).ToArray(); }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; } = new Texture2D();
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { name = texture?.name ?? "", texture = texture }; }
    }

    public class AudioClip : Object { }

    public class TextAsset : Object
    {
        public TextAsset() : this(new byte[0]) { }
        public TextAsset(byte[] bytes) { this.bytes = bytes; }
        public byte[] bytes { get; private set; }
        public string text { get { return Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF'); } }
        public override string ToString() { return text; }
    }

    public class ScriptableObject : Object { }
}
