/*
 * Sets the alpha of a renderer's material color and leaves red, green and blue unchanged.
 */
using UnityEngine;

public static class RendererExtensions {

    
    public static void SetMaterialAlpha(this Renderer renderer, float newAlpha)
    {
        Color c = renderer.material.color;
        c.a = newAlpha;
        renderer.material.color = c;
    }

}
