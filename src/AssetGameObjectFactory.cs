using UnityEngine;

/// <summary>
/// Makes GameObject instances of prefab assets. Instances are destroyed at the end of the frame, or at
/// once while immediateDestroy is set.
/// </summary>
public class AssetGameObjectFactory : AssetFactoryInterface
{
    public static bool immediateDestroy = false;

    public object CreateAssetInstance(AssetData assetData, object createParam)
    {
        GameObject prefab = assetData.assetObject as GameObject;
        if (prefab == null)
        {
            return null;
        }
        return Object.Instantiate(prefab);
    }

    public void DestroyAssetInstance(object assetInstance)
    {
        GameObject instance = assetInstance as GameObject;
        if (instance == null)
        {
            return;
        }
        if (immediateDestroy)
        {
            Object.DestroyImmediate(instance);
        }
        else
        {
            Object.Destroy(instance);
        }
    }

    public void DestroyAssetSource(AssetData assetData)
    {
    }

    public void Destroy()
    {
    }
}
