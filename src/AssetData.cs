using System.Collections.Generic;

/// <summary>
/// One asset tracked by AssetService, keyed by its path. groupCount counts the groups that hold it;
/// asyncLoadData is set while a deferred load is queued; factoryData is the factory that makes its
/// instances, chosen on the first CreateAssetInstance.
/// </summary>
public class AssetData
{
    public string assetName;
    public int groupCount;
    public UnityEngine.Object assetObject;
    public AssetAsyncLoadData asyncLoadData;
    public AssetFactoryData factoryData;
}

/// <summary>
/// A deferred load queued by AssetService.LoadAsset, with the callbacks to run once it is loaded.
/// </summary>
public class AssetAsyncLoadData
{
    public int groupIndex;
    public AssetData assetData;
    public List<AssetAsyncLoadCallback> asyncLoadCallbackList;
}

public delegate void AssetAsyncLoadCallback(AssetData assetData);

/// <summary>
/// Makes instances of loaded assets for one instance type (registered with AssetService).
/// </summary>
public interface AssetFactoryInterface
{
    object CreateAssetInstance(AssetData assetData, object createParam);
    void DestroyAssetInstance(object assetInstance);
    void DestroyAssetSource(AssetData assetData);
}

/// <summary>
/// The registration of a factory; factoryOwner is cleared when the factory is unregistered, so assets
/// that still point here make no more instances.
/// </summary>
public class AssetFactoryData
{
    public AssetFactoryInterface factoryOwner;
}
