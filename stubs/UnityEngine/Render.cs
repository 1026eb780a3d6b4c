// Stand-in for the Unity engine, not the engine: nothing is drawn. Animators hold their parameters; text,
// trails and shown objects tell the log when they change.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum HumanBodyBones
    {
        Spine = 7
    }

    public sealed class Animator : Behaviour
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        /// <summary>
        /// A parameter never set reads 0 and any name can be set, unlike Unity, which warns about
        /// parameters missing from the controller.
        /// </summary>
        public float GetFloat(string name) => parameters.TryGetValue(name, out float value) ? value : 0;
        public bool GetBool(string name) => GetFloat(name) != 0;

        public void SetFloat(string name, float value)
        {
            if (GetFloat(name) != value)
                Host.Log($"anim {gameObject.name} {name} = {value}");
            parameters[name] = value;
        }

        public void SetBool(string name, bool value) => SetFloat(name, value ? 1 : 0);

        // The descendant named after the bone.
        public Transform GetBoneTransform(HumanBodyBones humanBoneId) =>
            GetComponentsInChildren<Transform>(true).FirstOrDefault(t => t.gameObject.name == humanBoneId.ToString());
    }

    public abstract class TextBase : Behaviour
    {
        string words = "";
        Color tint = Color.white;

        public string text
        {
            get => words;
            set => Host.Set(ref words, value, $"text {gameObject.name}: {value}");
        }

        public Color color
        {
            get => tint;
            set => Host.Set(ref tint, value, $"color {gameObject.name}: {value}");
        }
    }

    public sealed class TextMesh : TextBase
    {
    }

    public sealed class Material : Object
    {
    }

    public sealed class Mesh : Object
    {
        int[] indices = new int[0];

        public int[] triangles
        {
            get => (int[])indices.Clone();
            set => indices = (int[])value.Clone();
        }
    }

    public sealed class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public sealed class TrailRenderer : Component
    {
        float width, seconds;

        public float startWidth
        {
            get => width;
            set => Host.Set(ref width, value, $"trail {gameObject.name} startWidth {value}");
        }

        public float time
        {
            get => seconds;
            set => Host.Set(ref seconds, value, $"trail {gameObject.name} time {value}");
        }
    }
}

namespace UnityEngine.UI
{
    public sealed class Text : TextBase
    {
    }
}
