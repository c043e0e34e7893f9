// Stand-in for the Unity engine: Shader, known by name only.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        private static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

        private Shader()
        {
        }

        /// <summary>
        /// The shader of that name (the same object for the same name).
        /// </summary>
        public static Shader Find(string name)
        {
            if (name == null || !s_Shaders.TryGetValue(name, out Shader shader) || shader == null)
            {
                shader = new Shader();
                shader.name = name ?? string.Empty;
                if (name != null)
                {
                    s_Shaders[name] = shader;
                }
            }

            return shader;
        }
    }
}
