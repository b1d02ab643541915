/*
 * Exercises AssetService and its BundleService: sync and async loads by path and group id,
 * releasing groups, bundle dependencies and scenes, prefab instances, and which patch list wins.
 * Each test resets the world with TestEngine.Start and boots the app with TestEngine.StartApp.
 * Files that startup must read are written between those two calls. Loading a path that is already
 * held returns the same AssetData with its groupCount raised.
 */
using System.IO;
using System.Linq;
using System.Reflection;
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

        // Loading the same path again under group 1 returns this object, so groupCount 2 counts
        // the groups that hold it.
        AssetData clip = assets.LoadAsset("audio/click", 0, false);
        Assert.IsType<AudioClip>(clip.assetObject);
        Assert.Same(clip, assets.LoadAsset("audio/click", 1, false));
        Assert.Equal(2, clip.groupCount);

        AssetData config = assets.LoadAsset("config/audio_config", 1, false);
        Assert.IsType<TextAsset>(config.assetObject);
        // A path found in neither the bundles nor Resources yields null, not an empty AssetData.
        Assert.Null(assets.LoadAsset("config/missing", 1, false));

        // Group 0 still holds the clip, so only its count drops; config was held by group 1 alone
        // and loses its object.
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
        // The AssetData comes back at once and empty; both its object and the callback wait for
        // the next update.
        AssetData data = AssetService.Get().LoadAsset("config/audio_config", 2, true, d => loaded = d);
        Assert.Null(loaded);
        Assert.Null(data.assetObject);

        TestEngine.Frames(1);
        Assert.Same(data, loaded);
        Assert.IsType<TextAsset>(data.assetObject);

        // A callback that removes an asset loaded in the same update: its callback is dropped, the
        // later ones still run.
        AssetService assets = AssetService.Get();
        string calls = "";
        AssetData removed = null;
        assets.LoadAsset("audio/audio_source", 3, true, d => { calls += "a"; assets.RemoveAsset(3, removed); });
        // removed is assigned before the frame runs, so the first callback's closure sees the
        // ui/hud AssetData when it fires.
        removed = assets.LoadAsset("ui/hud", 3, true, d => calls += "b");
        assets.LoadAsset("ui/shop", 3, true, d => calls += "c");
        TestEngine.Frames(1);
        Assert.Equal("ac", calls);
    }

    [Fact]
    public void BundlesOfAGroupWithTheirDependenciesAndScenes()
    {
        TestEngine.Start();
        // The scene maps/town/field is in the bundle maps_town, which depends on shared.
        string folder = Path.Combine(TestEngine.DataFolder, "StreamingAssets/bundle/game");
        File.WriteAllBytes(Path.Combine(folder, "maps_town.bundle"), PatchTests.Bundle("field.unity", "scene"));
        File.WriteAllBytes(Path.Combine(folder, "shared.bundle"), PatchTests.Bundle("shared/look.txt", "look"));
        // maps_town lists shared in its dependList, which the dependency check below relies on;
        // the list is written before StartApp so startup reads it.
        TestEngine.Write("StreamingAssets/bundle/game/patch_list.json", @"{""patchVer"":""1"",""patchAppName"":""game"",""patchUrl"":"""",""bundleList"":[
            {""bundleName"":""common"",""bundleVer"":""1"",""bundleMD5"":"""",""bundleSize"":0,""dependList"":[]},
            {""bundleName"":""maps_town"",""bundleVer"":""1"",""bundleMD5"":"""",""bundleSize"":0,""dependList"":[""shared""]},
            {""bundleName"":""shared"",""bundleVer"":""1"",""bundleMD5"":"""",""bundleSize"":0,""dependList"":[]}]}");
        TestEngine.StartApp();
        AssetService assets = AssetService.Get();
        // BundleService is reached through the private m_BundleService field, so renaming that
        // field breaks this test only at run time.
        BundleService bundles = (BundleService)typeof(AssetService).GetField("m_BundleService", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(assets);

        // A load that keeps no bundle still loads the one it depends on, which stays.
        int loaded = AssetBundle.GetAllLoadedAssetBundles().Count();
        Assert.NotNull(bundles.LoadAsset<Object>("maps/town/field", -1));
        Assert.Equal(loaded + 1, AssetBundle.GetAllLoadedAssetBundles().Count());

        // A scene is unloaded by the path it was loaded with.
        Assert.True(assets.LoadSceneResource("maps/town/field", 1));
        assets.UnloadSceneResource("maps/town/field");
        Assert.Throws<System.ArgumentException>(() => assets.UnloadSceneResource("maps/town/field"));

        // A bundle taken out of the patch data is unloaded once, not again with its group.
        bundles.RemovePatchData("maps_town");
        bundles.UnloadAssetGroup(1);
        // With maps_town gone from the patch data, the scene can no longer be loaded.
        Assert.False(assets.LoadSceneResource("maps/town/field", 1));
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

        // The instance compares equal to null only after a frame has passed.
        Assert.True(assets.DestroyAssetInstance(instance));
        TestEngine.Frames(1);
        Assert.True(instance == null);
    }

    /// <summary>
    /// The shipped patch list has version 1, so a downloaded "5" wins and a downloaded "0" loses to
    /// it. The chosen version reaches Lua as the first channel event.
    /// </summary>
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
