// Stand-in for the Unity engine's Renderer, SpriteRenderer, MeshRenderer, Material, MaterialPropertyBlock,
// Sprite, Texture and TextMesh (UnityEngine): nothing is drawn; they keep what is set on them.
using System.Collections.Generic;

namespace UnityEngine
{
    // stand-in only: `new Sprite()` / `new Texture()` make blank placeholders
    public class Sprite : Object { }
    public class Texture : Object { }

    public class Material : Object
    {
        Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();
        Dictionary<string, Vector2> m_Offsets = new Dictionary<string, Vector2>();

        // stand-in only: a blank material (the engine's take a Shader)
        public Material() { }

        public Material(Material source)
        {
            name = source.name;
            m_Textures = new Dictionary<string, Texture>(source.m_Textures);
            m_Offsets = new Dictionary<string, Vector2>(source.m_Offsets);
        }

        public void SetTexture(string name, Texture value) { m_Textures[name] = value; }
        public void SetTextureOffset(string name, Vector2 value) { m_Offsets[name] = value; }
        public Texture GetTexture(string name) => m_Textures.TryGetValue(name, out var t) ? t : null;
        public Vector2 GetTextureOffset(string name) => m_Offsets.TryGetValue(name, out var v) ? v : Vector2.zero;
    }

    public class MaterialPropertyBlock
    {
        Dictionary<string, object> m_Values = new Dictionary<string, object>();

        public void SetFloat(string name, float value) { m_Values[name] = value; }
        public void SetColor(string name, Color value) { m_Values[name] = value; }

        internal void CopyFrom(MaterialPropertyBlock other)
        {
            m_Values = other == null ? new Dictionary<string, object>() : new Dictionary<string, object>(other.m_Values);
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        // stand-in only default: a blank material, so scenes need no art
        public Material sharedMaterial = new Material();
        bool m_OwnMaterial;
        MaterialPropertyBlock m_Block; // replaced, never changed in place (clones may share it)

        // the first read gives this renderer its own copy, as the engine does
        public Material material
        {
            get
            {
                if (!m_OwnMaterial) { sharedMaterial = sharedMaterial == null ? new Material() : new Material(sharedMaterial); m_OwnMaterial = true; }
                return sharedMaterial;
            }
            set { sharedMaterial = value; m_OwnMaterial = false; }
        }

        public void GetPropertyBlock(MaterialPropertyBlock dest) { dest.CopyFrom(m_Block); }

        public void SetPropertyBlock(MaterialPropertyBlock properties)
        {
            var copy = new MaterialPropertyBlock();
            copy.CopyFrom(properties);
            m_Block = copy;
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class MeshRenderer : Renderer { }

    public class TextMesh : Component
    {
        public string text;
    }
}
