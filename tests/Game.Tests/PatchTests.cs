/*
 * Runs BundlePatcher end to end against a TestHttpServer that serves a JSON patch list and zip
 * bundles with the md5 and size the list states. Lua's Download calls DownloadPatch and stores the
 * callback's outcome as "err:floor(progress)", and the C# helpers poll that global between frames.
 * An accepted patch makes the patcher restart the app, seen as a new AppMain on app_main. After
 * that the bundles in the persistent bundle/game folder are checked, and config/info is read
 * through AssetService. Tests cover redirects, an invalid app name, a 404, a bundle that fails
 * validation, PatchStop, a second patch, and a kept sign-in.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using Xunit;

public class PatchTests
{
    /// <summary>
    /// Builds an in-memory zip with one entry holding the text. The archive is opened with
    /// leaveOpen true, so disposing it writes the zip's directory while the stream stays readable
    /// for ToArray.
    /// </summary>
    internal static byte[] Bundle(string entry, string text)
    {
        MemoryStream zip = new MemoryStream();
        using (ZipArchive archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
        {
            ZipArchiveEntry zipEntry = archive.CreateEntry(entry);
            // A fixed time, so the same text always gives the same bytes and md5.
            zipEntry.LastWriteTime = new DateTimeOffset(2020, 1, 1, 0, 0, 0, TimeSpan.Zero);
            using (StreamWriter writer = new StreamWriter(zipEntry.Open()))
            {
                writer.Write(text);
            }
        }
        return zip.ToArray();
    }

    static string FileJson(string name, byte[] bytes, string ver = "2")
    {
        // The md5 string, formatted by BundlePatcher itself, and the byte length are the values
        // the patcher checks a downloaded bundle against.
        string md5 = BundlePatcher.MD5ToString(MD5.HashData(bytes));
        return "{\"bundleName\":\"" + name + "\",\"bundleVer\":\"" + ver + "\",\"bundleMD5\":\"" + md5 + "\",\"bundleSize\":" + bytes.Length + ",\"dependList\":[]}";
    }

    static void Serve(TestHttpServer server, string path, string text)
    {
        // Files is locked because the server's task reads it under the same lock while a test
        // replaces entries.
        lock (server.Files)
        {
            server.Files[path] = Encoding.UTF8.GetBytes(text);
        }
    }

    // Serves /patch_list: patch ver, whose common bundle holds text in config/info.txt; a refused
    // bundle is served other bytes than the list's md5 and size.
    static void ServePatch(TestHttpServer server, string ver, string text, bool refused = false)
    {
        byte[] common = Bundle("config/info.txt", text);
        lock (server.Files)
        {
            server.Files["/patch/common.bundle"] = refused ? Bundle("config/info.txt", "refused") : common;
        }
        // patchUrl points at /patch, so each bundle is fetched as /patch/<bundleName>.bundle.
        Serve(server, "/patch_list", "{\"patchVer\":\"" + ver + "\",\"patchAppName\":\"game\",\"patchUrl\":\"" + server.Url + "/patch\",\"bundleList\":["
            + FileJson("common", common, ver) + "]}");
    }

    // A fresh patcher for each test, as a fresh start of the program has.
    static void StartApp()
    {
        // Clears the private static s_Singleton by reflection, so BundlePatcher.Get builds a new
        // patcher instead of reusing one from an earlier test.
        typeof(BundlePatcher).GetField("s_Singleton", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        TestEngine.Start();
        TestEngine.Write("Resources/lua/main.txt", @"
            events = {}
            function OnChannelEvent(d) events[#events + 1] = d.eventID .. ':' .. tostring(d.patchVersion) end
            function Download(url)
                result = nil
                CS.BundlePatcher.Get():DownloadPatch(url, function(progress, total, err, file)
                    if err ~= nil or progress >= 1 then result = tostring(err) .. ':' .. math.floor(progress) end
                end)
            end");
        TestEngine.StartApp();
    }

    static object Download(string url)
    {
        TestEngine.Lua("Download('" + url + "')");
        // Allows up to 1000 rounds of one frame plus a 10 ms sleep, at least 10 seconds, for the
        // download and its callback to finish.
        for (int i = 0; i < 1000 && TestEngine.Lua("return result") == null; i++)
        {
            TestEngine.Frames(1);
            System.Threading.Thread.Sleep(10);
        }
        return TestEngine.Lua("return result");
    }

    // Asks for the patch and runs frames until BundlePatcher has restarted the app on it.
    static void DownloadAndRestart(string url)
    {
        AppMain app = GameObject.Find("app_main").GetComponent<AppMain>();
        TestEngine.Lua("Download('" + url + "')");
        // The loop ends once app_main carries a different AppMain, meaning the restart has
        // happened.
        for (int i = 0; i < 1000 && GameObject.Find("app_main").GetComponent<AppMain>() == app; i++)
        {
            TestEngine.Frames(1);
            System.Threading.Thread.Sleep(10);
        }
        TestEngine.Frames(1);
        Assert.NotSame(app, GameObject.Find("app_main").GetComponent<AppMain>());
    }

    [Fact]
    public void PatchDownloadsChangedBundlesAndRestartsTheApp()
    {
        using (TestHttpServer server = new TestHttpServer())
        {
            StartApp();
            byte[] common = Bundle("config/info.txt", "patched");
            byte[] extra = Bundle("extra/a.txt", "a");
            byte[] late = Bundle("late/b.txt", "b");
            server.Files["/patch/common.bundle"] = common;
            server.Files["/patch/extra.bundle"] = extra;
            server.Files["/other/late.bundle"] = late;
            Serve(server, "/patch_list", "{\"patchVer\":\"2\",\"patchAppName\":\"game\",\"patchUrl\":\"" + server.Url + "/patch\",\"bundleList\":["
                + FileJson("common", common) + "," + FileJson("extra", extra) + "," + FileJson("late", late) + "]}");
            // The list, and the last bundle, are found behind a redirect.
            server.Redirects["/moved"] = server.Url + "/patch_list";
            // late.bundle is asked for at /patch/late.bundle and answered with a 302 to
            // /other/late.bundle.
            server.Redirects["/patch/late.bundle"] = server.Url + "/other/late.bundle";

            DownloadAndRestart(server.Url + "/moved");
            string folder = Path.Combine(Application.persistentDataPath, "bundle/game");
            Assert.True(BundlePatcher.IsFileSame(folder + "/common.bundle", BundlePatcher.MD5ToString(MD5.HashData(common)), common.Length));
            // GetFileValidationData reports the stored file's md5 and size, which must equal those
            // of the served extra bytes.
            Assert.True(BundlePatcher.GetFileValidationData(folder + "/extra.bundle", out string md5, out long size));
            Assert.Equal((BundlePatcher.MD5ToString(MD5.HashData(extra)), (long)extra.Length), (md5, size));
            Assert.True(BundlePatcher.IsFileSame(folder + "/late.bundle", BundlePatcher.MD5ToString(MD5.HashData(late)), late.Length));
            // main.txt rebuilds events in the restarted app, so its first entry comes from the new
            // run and carries version 2.
            Assert.Equal("patch_version:2", TestEngine.Lua("return events[1]"));
            // The text now comes from the downloaded common bundle, as the shipped data holds
            // other text.
            Assert.Equal("patched", AssetService.Get().LoadTextResource("config/info", 0).text);
            // Asked again after the restart, the patch is done.
            Assert.Equal("nil:1", Download(server.Url + "/moved"));
        }
    }

    [Fact]
    public void PatchListAndBundlesAreCheckedAndTheRetryFetchesARefusedBundleAgain()
    {
        using (TestHttpServer server = new TestHttpServer())
        {
            StartApp();
            Serve(server, "/bad_list", "{\"patchVer\":\"2\",\"patchAppName\":\"../game\",\"bundleList\":[]}");
            // The "../game" app name is refused as invalid data before any bundle is fetched, so
            // progress stays 0.
            Assert.Equal("patch data invalid:0", Download(server.Url + "/bad_list"));

            // No file is served at /missing, so the server's 404 appears in the error text.
            Assert.StartsWith("download patch data failure: 404", (string)Download(server.Url + "/missing"));

            ServePatch(server, "2", "patched", true);
            Assert.StartsWith("validation failure", (string)Download(server.Url + "/patch_list"));
            // Serving the right bytes again makes the next request fetch common.bundle afresh, and
            // the patch goes through.
            ServePatch(server, "2", "patched");
            DownloadAndRestart(server.Url + "/patch_list");
            Assert.Equal("patched", AssetService.Get().LoadTextResource("config/info", 0).text);
        }
    }

    [Fact]
    public void AfterAStopOrARestartTheNextPatchDownloadsAndRestartsTheApp()
    {
        using (TestHttpServer server = new TestHttpServer())
        {
            StartApp();
            ServePatch(server, "2", "v2", true);
            Assert.StartsWith("validation failure", (string)Download(server.Url + "/patch_list"));
            // PatchStop after the failed run leaves the patcher able to take a new request.
            TestEngine.Lua("CS.BundlePatcher.Get():PatchStop()");
            ServePatch(server, "2", "v2");
            DownloadAndRestart(server.Url + "/patch_list");
            Assert.Equal("v2", AssetService.Get().LoadTextResource("config/info", 0).text);
            // The restarted app's first ask is answered done.
            Assert.Equal("nil:1", Download(server.Url + "/patch_list"));

            // A version 3 patch is applied on top of the installed version 2, with its own
            // restart.
            ServePatch(server, "3", "v3");
            DownloadAndRestart(server.Url + "/patch_list");
            Assert.Equal("v3", AssetService.Get().LoadTextResource("config/info", 0).text);
        }
    }

    [Fact]
    public void APatchRestartKeepsTheSignedInChannel()
    {
        using (TestHttpServer server = new TestHttpServer())
        {
            StartApp();
            // Logging in as guest gives a nonzero uin, which the restart must carry over.
            TestEngine.Lua("CS.ChannelService.GetApolloService():Login('guest')");
            ulong uin = ChannelService.GetApolloService().GetUin();
            Assert.NotEqual(0UL, uin);
            ServePatch(server, "2", "v2");
            DownloadAndRestart(server.Url + "/patch_list");
            Assert.Equal(uin, ChannelService.GetApolloService().GetUin());
            // Among the events logged by the restarted app is jump_update_data with no
            // patchVersion.
            Assert.Contains("jump_update_data:nil", (string)TestEngine.Lua("return table.concat(events, ' ')"));
        }
    }
}
