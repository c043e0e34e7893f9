// Stand-in for the Unity engine: Camera; it keeps its target texture and background colour (no rendering).
namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        [SerializeField] private RenderTexture m_TargetTexture;
        [SerializeField] private Color m_BackgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);

        public RenderTexture targetTexture
        {
            get { return m_TargetTexture; }
            set { m_TargetTexture = value; }
        }

        public Color backgroundColor
        {
            get { return m_BackgroundColor; }
            set { m_BackgroundColor = value; }
        }
    }
}
