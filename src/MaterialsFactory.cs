using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Global materials are shared: a colour set on one shows on every image that uses it. Instantiable
/// materials are new on every call, so their users can colour them on their own.
/// </summary>
public class MaterialsFactory : Singleton<MaterialsFactory>
{
    private const string THREE_COLORS_SHADER = "UI/ObjectWith3Colors";
    private const string SHINING_SHADER = "UI/Shining";
    private const string REPEATABLE_TEXTURE_SHADER = "UI/RepeatableTexture";

    private readonly Dictionary<GlobalMaterialType, Material> globalMaterials = new Dictionary<GlobalMaterialType, Material>();

    public Material GetGlobalMaterial(GlobalMaterialType type)
    {
        Material material;
        if (!globalMaterials.TryGetValue(type, out material))
        {
            material = new Material(Shader.Find(GetShaderName(type)));
            globalMaterials.Add(type, material);
        }

        return material;
    }

    public Material GetNewInstantiatedMaterial(InstantiableMaterialType type)
    {
        switch (type)
        {
            case InstantiableMaterialType.Shining:
                return new Material(Shader.Find(SHINING_SHADER));
            default:
                return new Material(Shader.Find(THREE_COLORS_SHADER));
        }
    }

    /// <summary>
    /// The progress bars scroll a texture (RepeatableTextureAnimation); every other global material
    /// is coloured through the _R, _G and _B slots.
    /// </summary>
    private string GetShaderName(GlobalMaterialType type)
    {
        switch (type)
        {
            case GlobalMaterialType.FastProgressAnimation:
            case GlobalMaterialType.SlowProgressAnimation:
                return REPEATABLE_TEXTURE_SHADER;
            default:
                return THREE_COLORS_SHADER;
        }
    }
}
