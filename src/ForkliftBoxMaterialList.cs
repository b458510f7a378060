/*
 * Keeps pairs of normal and highlight materials and swaps a renderer's shared material to the
 * other member of its pair. The pairs are reached through a singleton that Awake sets, and
 * Instance falls back to finding it in the scene.
 */
using System;


using UnityEngine;
using System.Collections.Generic;

public class ForkliftBoxMaterialList : MonoBehaviour
{

    [Serializable]
    public class ColorMaterial
    {
        public Material normalMaterial;
        public Material hightLightMaterial;
    }
    [SerializeField]
    private List<ColorMaterial> colors = new List<ColorMaterial>();

    private static ForkliftBoxMaterialList _instance = null;
    public static ForkliftBoxMaterialList Instance()
    {
        if (_instance == null)
        {
            _instance = FindObjectOfType<ForkliftBoxMaterialList>();
        }
        return _instance;
    }

    /// <summary>
    /// 改变材质状态
    /// </summary>
    public static void ChangeState(Renderer render, bool flag)
    {
        if (render == null||render.sharedMaterial==null)
        {
            return;
        }
        if (Instance() == null)
        {
            Debug.LogError("Null ForkliftBoxMaterialList Item "+ Time.time);
            return;
        }
        // The lookup matches either member of a pair, so the same call can switch the highlight on
        // or off. The first pair holding the material wins, and renderers with unknown materials
        // are left as they are.
        ColorMaterial mat = Instance().GetColorMaterial(render.sharedMaterial);
        if (mat==null)
        {
            return;
        }
        render.sharedMaterial= flag ? mat.hightLightMaterial : mat.normalMaterial;
    }


    //获取材质
    private ColorMaterial GetColorMaterial(Material oldMaterial)
    {
        for (int i = 0; i < colors.Count; i++)
        {
            if (colors[i].normalMaterial == oldMaterial||colors[i].hightLightMaterial== oldMaterial)
            {
                return colors[i];
            }
        }
        return null;
    }

    void Awake()
    {
        _instance = this;
    }


    void Start()
    {

    }

}
