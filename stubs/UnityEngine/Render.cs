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
        string value = "";
        Color tint = Color.white;

        public string text
        {
            get => value;
            set
            {
                if (this.value != value)
                    Host.Log($"text {gameObject.name}: {value}");
                this.value = value;
            }
        }

        public Color color
        {
            get => tint;
            set
            {
                if (!tint.Equals(value))
                    Host.Log($"color {gameObject.name}: {value}");
                tint = value;
            }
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
            set
            {
                if (width != value)
                    Host.Log($"trail {gameObject.name} startWidth {value}");
                width = value;
            }
        }

        public float time
        {
            get => seconds;
            set
            {
                if (seconds != value)
                    Host.Log($"trail {gameObject.name} time {value}");
                seconds = value;
            }
        }
    }
}

namespace UnityEngine.UI
{
    public sealed class Text : TextBase
    {
    }
}
