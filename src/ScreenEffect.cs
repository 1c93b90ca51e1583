/*
 * Applies a full-screen effect. OnRenderImage passes each camera frame through a material built
 * lazily from curShader, with grayScaleAmount sent as the shader's _Range. With no shader set, the
 * frame is copied unchanged. The component disables itself when image effects or the shader are
 * unsupported, and destroys its material on disable.
 */
using UnityEngine;

public class ScreenEffect : MonoBehaviour
{
    public Shader curShader;
    private Material curMaterial;
    public float grayScaleAmount = 1.0f;

    public Material material
    {
        get
        {
            if (curMaterial == null)
            {
                curMaterial = new Material(curShader);
                // HideAndDontSave keeps the runtime material out of the scene and out of saving,
                // so OnDisable destroys it explicitly.
                curMaterial.hideFlags = HideFlags.HideAndDontSave;
            }
            return curMaterial;
        }
    }
    void Start()
    {
        if (!SystemInfo.supportsImageEffects)
        {
            enabled = false;
            return;
        }
        if (curShader != null)
        {
            if (!curShader.isSupported)
            {
                enabled = false;
            }
        }

    }
    void OnRenderImage(RenderTexture sourceTexture, RenderTexture destTexture)
    {
        if (curShader != null)
        {
            material.SetFloat("_Range", grayScaleAmount);
            Graphics.Blit(sourceTexture, destTexture, material);
        }
        else
        {
            Graphics.Blit(sourceTexture, destTexture);
        }
    }
    void Update()
    {
        // Keeps the amount in 0..1 even when set from outside; for example, 1.4 becomes 1 on the
        // next frame.
        grayScaleAmount = Mathf.Clamp(grayScaleAmount, 0.0f, 1.0f);
    }
    void OnDisable()
    {
        if (curMaterial)
        {
            DestroyImmediate(curMaterial);
        }
    }
}
