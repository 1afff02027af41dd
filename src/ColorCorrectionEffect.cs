/*
 * Recolors each rendered camera frame through the inherited material, using a ramp texture.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Color Adjustments/Color Correction (Ramp)")]
public class ColorCorrectionEffect : ImageEffectBase
{
    public Texture textureRamp;

    /// Postprocess the image.
    void OnRenderImage (RenderTexture source, RenderTexture destination)
    {
        // Rebound every frame, so Inspector changes show immediately.
        material.SetTexture ("_RampTex", textureRamp);

        Graphics.Blit (source, destination, material);
    }
}
