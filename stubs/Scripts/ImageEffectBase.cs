// Stand-in for Unity's standard-assets ImageEffectBase, the base class of the image effects:
// a shader, and the material made from it on first use.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
    public Shader shader;
    private Material m_Material;

    protected Material material
    {
        get
        {
            if (m_Material == null)
            {
                m_Material = new Material(shader);
            }
            return m_Material;
        }
    }
}
