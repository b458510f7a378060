/*
 * Filters Renderer results by number of material slots, by shared materials, by the texture at one
 * shader property, and by shader. An except list removes a renderer if any of its material slots
 * matches a value. An expect list keeps a renderer only if some slot matches at least one value.
 * CullResult clears nulls and then filters in the order count, materials, textures, shaders. The
 * public Contain helpers do the slot scans, each returning on the first match.
 */
using UnityEngine;
using System.Collections.Generic;
using ExtensityMethodLibrary;

public class SelectorRendererCondition : SelectorCondition
{
    /// <summary>
    /// Name of the shader texture property read from every material by both texture filters.
    /// </summary>
    public string texturePropertyName = "_MainTex";
    public bool requireSingleMatetrial = false;
    public bool requireMultiMatetrial = false;
    public List<Material> exceptMaterials = new List<Material>();
    public List<Material> expectMaterials = new List<Material>();
    public List<Texture> exceptTextures = new List<Texture>();
    public List<Texture> expectTextures = new List<Texture>();
    public List<Shader> exceptShaders = new List<Shader>();
    public List<Shader> expectShaders = new List<Shader>();


    public override void Reset ()
    {
        base.Reset ();
        // Makes the selector collect Renderer components, which the casts below expect.
        targetSelector.targetTypeName = "Renderer";
    }

    [ContextMenu ("Cull Result")]
    public override void CullResult ()
    {
        if (targetSelector == null) {
            return;
        }
        targetSelector.results.ClearNullItem ();
        CullMaterialArrayLength ();
        for (int i = 0; i < exceptMaterials.Count; i++) {
            CullObjectByExceptMaterial (exceptMaterials [i]);
        }
        if (expectMaterials.Count > 0) {
            CullObjectByExpectMaterial (expectMaterials);
        }
        for (int i = 0; i < exceptTextures.Count; i++) {
            // Each except texture makes its own full pass over the results.
            CullObjectByExceptTexture (texturePropertyName, exceptTextures [i]);
        }
        if (expectTextures.Count > 0) {
            // For example, with expectTextures {A, B}, a renderer whose second material has A at
            // texturePropertyName is kept, and one with neither texture is removed.
            CullObjectByExpectTexture (texturePropertyName, expectTextures);
        }
        for (int i = 0; i < exceptShaders.Count; i++) {
            CullObjectByExceptShader (exceptShaders [i]);
        }
        if (expectShaders.Count > 0) {
            CullObjectByExpectShader (expectShaders);
        }
    }

    void CullObjectByExceptMaterial (Material exceptMaterial)
    {
        for (int i = 0; i < targetSelector.results.Count; i++) {
            Renderer targetRenderer = targetSelector.results [i] as Renderer;
            if (ContainTargetMaterial (targetRenderer,exceptMaterial)) {
                targetSelector.results.RemoveAt (i);
                i--;
            }
        }
    }

    void CullObjectByExpectMaterial (List< Material> expectMaterialList)
    {
        for (int i = 0; i < targetSelector.results.Count; i++) {
            Renderer targetRenderer = targetSelector.results [i] as Renderer;
            bool isNeedCull = true;
            for (int expectIndex = 0; expectIndex < expectMaterialList.Count; expectIndex++) {
                if (ContainTargetMaterial (targetRenderer,expectMaterialList [expectIndex])) {
                    isNeedCull = false;
                    break;
                }
            }
            if (isNeedCull) {
                targetSelector.results.RemoveAt (i);
                i--;
            }
        }
    }

    public bool ContainTargetMaterial (Renderer targetRenderer,Material targetMaterial)
    {
        bool contain = false;
        // Uses Unity's == on each slot. If targetMaterial is null, a renderer with an empty slot
        // counts as containing it.
        for (int i = 0; i < targetRenderer.sharedMaterials.Length; i++) {
            if (targetRenderer.sharedMaterials [i] == targetMaterial) {
                contain = true;
                break;
            }
        }
        return contain;
    }

    void CullObjectByExceptTexture (string targetPropertyName ,Texture exceptTexture)
    {
        for (int i = 0; i < targetSelector.results.Count; i++) {
            Renderer targetRenderer = targetSelector.results [i] as Renderer;

            if (ContainTargetTexture (targetRenderer,targetPropertyName,exceptTexture)) {
                targetSelector.results.RemoveAt (i);
                i--;
            }
        }
    }

    void CullObjectByExpectTexture (string targetPropertyName,List< Texture> expectTextureList)
    {
        for (int i = 0; i < targetSelector.results.Count; i++) {
            Renderer targetRenderer = targetSelector.results [i] as Renderer;
            bool isNeedCull = true;
            for (int expectIndex = 0; expectIndex < expectTextureList.Count; expectIndex++) {
                if (ContainTargetTexture (targetRenderer,targetPropertyName,expectTextureList [expectIndex])) {
                    isNeedCull = false;
                    break;
                }
            }
            if (isNeedCull) {
                targetSelector.results.RemoveAt (i);
                i--;
            }
        }
    }

    public bool ContainTargetTexture (Renderer targetRenderer,string propertyName,Texture targetTexture)
    {
        bool contain = false;
        for (int i = 0; i < targetRenderer.sharedMaterials.Length; i++) {
            // Null slots are skipped because GetTexture needs a material.
            if (targetRenderer.sharedMaterials [i] == null) {
                continue;
            }
            // Compares by reference, so a different texture asset with the same pixels does not
            // match.
            if (targetRenderer.sharedMaterials [i].GetTexture (propertyName) == targetTexture) {
                contain = true;
                break;
            }
        }
        return contain;
    }   

    void CullObjectByExceptShader (Shader exceptShader)
    {
        for (int i = 0; i < targetSelector.results.Count; i++) {
            Renderer targetRenderer = targetSelector.results [i] as Renderer;
          
            if (ContainTargetShader (targetRenderer,exceptShader)) {
                targetSelector.results.RemoveAt (i);
                i--;
            }
        }
    }

    void CullObjectByExpectShader (List< Shader> expectShaderList)
    {
        for (int i = 0; i < targetSelector.results.Count; i++) {
            Renderer targetRenderer = targetSelector.results [i] as Renderer;
            bool isNeedCull = true;
            for (int expectIndex = 0; expectIndex < expectShaderList.Count; expectIndex++) {
                if (ContainTargetShader (targetRenderer,expectShaderList [expectIndex])) {
                    isNeedCull = false;
                    break;
                }
            }
            if (isNeedCull) {
                targetSelector.results.RemoveAt (i);
                i--;
            }
        }
    }

    public bool ContainTargetShader (Renderer targetRenderer,Shader targetShader)
    {
        bool contain = false;
        for (int i = 0; i < targetRenderer.sharedMaterials.Length; i++) {
            // The null check comes before reading .shader, so empty slots are passed over instead
            // of being dereferenced.
            if (targetRenderer.sharedMaterials [i] != null && targetRenderer.sharedMaterials [i].shader == targetShader) {
                contain = true;
                break;
            }
        }
        return contain;
    }

    void CullMaterialArrayLength ()
    {
        // Both flags set are treated as no constraint rather than removing all renderers.
        if(requireSingleMatetrial && requireMultiMatetrial) {
            return;
        }
        for (int i = 0; i < targetSelector.results.Count; i++) {
            Renderer targetRenderer = targetSelector.results [i] as Renderer;
            if (requireSingleMatetrial && targetRenderer.sharedMaterials.Length > 1) {
                targetSelector.results.RemoveAt (i);
                i--;
                continue;
            }
            // Length counts every slot, empty ones included, so a renderer with zero or one slot
            // is removed.
            if (requireMultiMatetrial && targetRenderer.sharedMaterials.Length <= 1) {
                targetSelector.results.RemoveAt (i);
                i--;
            }
        }
    }
}
