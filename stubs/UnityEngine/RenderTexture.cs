// Stand-in for the Unity engine: RenderTexture, a texture a camera renders into (no pixels here).
namespace UnityEngine
{
    public class RenderTexture : Texture
    {
        private readonly int m_Width;
        private readonly int m_Height;
        private readonly int m_Depth;
        private bool m_Released;

        public RenderTexture(int width, int height, int depth)
        {
            m_Width = width;
            m_Height = height;
            m_Depth = depth;
        }

        /// <summary>
        /// Frees the (here imaginary) GPU memory; the object itself stays usable.
        /// </summary>
        public void Release()
        {
            m_Released = true;
        }
    }
}
