// Stand-in for the Unity engine: Graphic, the base of drawn UI elements (colour and material; nothing
// is drawn).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        private static Material s_DefaultMaterial;

        [SerializeField] private Color m_Color = Color.white;
        [SerializeField] private Material m_Material;

        public virtual Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        /// <summary>
        /// The assigned material, or (when none is assigned or it was destroyed) the shared default
        /// UI material, like Unity.
        /// </summary>
        public virtual Material material
        {
            get { return m_Material != null ? m_Material : DefaultMaterial; }
            set { m_Material = value; }
        }

        private static Material DefaultMaterial
        {
            get
            {
                if (s_DefaultMaterial == null)
                {
                    s_DefaultMaterial = new Material(Shader.Find("UI/Default"));
                    s_DefaultMaterial.name = "Default UI Material";
                }

                return s_DefaultMaterial;
            }
        }
    }
}
