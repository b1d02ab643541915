using System.IO;
using UnityEngine;
using Xunit;

public class AssetTests
{
    [Fact]
    public void SyncLoadsComeFromTheBundleOrResourcesAndGroupsReleaseThem()
    {
        TestEngine.Start();
        TestEngine.StartApp();
        AssetService assets = AssetService.Get();

        AssetData clip = assets.LoadAsset("audio/click", 0, false);
        Assert.IsType<AudioClip>(clip.assetObject);
        Assert.Same(clip, assets.LoadAsset("audio/click", 1, false));
        Assert.Equal(2, clip.groupCount);

        AssetData config = assets.LoadAsset("config/audio_config", 1, false);
        Assert.IsType<TextAsset>(config.assetObject);
        Assert.Null(assets.LoadAsset("config/missing", 1, false));

        assets.RemoveAssetGroup(1);
        Assert.Equal(1, clip.groupCount);
        Assert.NotNull(clip.assetObject);
        Assert.Null(config.assetObject);
    }

    [Fact]
    public void AsyncLoadCallsBackOnTheNextUpdate()
    {
        TestEngine.Start();
        TestEngine.StartApp();
        AssetData loaded = null;
        AssetData data = AssetService.Get().LoadAsset("config/audio_config", 2, true, d => loaded = d);
        Assert.Null(loaded);
        Assert.Null(data.assetObject);

        TestEngine.Frames(1);
        Assert.Same(data, loaded);
        Assert.IsType<TextAsset>(data.assetObject);
    }

    [Fact]
    public void GameObjectFactoryCreatesAndDestroysInstances()
    {
        TestEngine.Start();
        TestEngine.StartApp();
        AssetService assets = AssetService.Get();
        AssetData prefab = assets.LoadAsset("audio/audio_source", 0, false);

        GameObject instance = assets.CreateAssetInstance<GameObject>(prefab);
        Assert.NotSame(prefab.assetObject, instance);
        Assert.NotNull(instance.GetComponent<AudioSource>());
        Assert.True(instance.activeInHierarchy);

        Assert.True(assets.DestroyAssetInstance(instance));
        TestEngine.Frames(1);
        Assert.True(instance == null);
    }

    [Theory]
    [InlineData("5", "5")]
    [InlineData("0", "1")]
    public void BundleServiceTakesTheHigherPatchListAndTellsLua(string downloadedVer, string expected)
    {
        TestEngine.Start();
        TestEngine.Write("Resources/lua/main.txt",
            "events = {} function OnChannelEvent(d) events[#events + 1] = d.eventID .. ':' .. d.patchVersion end");
        string downloaded = Path.Combine(Application.persistentDataPath, "bundle/game/patch_list.json");
        Directory.CreateDirectory(Path.GetDirectoryName(downloaded));
        File.WriteAllText(downloaded, "{\"patchVer\":\"" + downloadedVer + "\",\"patchAppName\":\"game\",\"patchUrl\":\"\",\"bundleList\":[]}");

        TestEngine.StartApp();
        Assert.Equal("patch_version:" + expected, TestEngine.Lua("return events[1]"));
    }
}
