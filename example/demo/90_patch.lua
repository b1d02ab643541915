-- Patch (last, as it restarts the app): downloads the patch list and its changed bundles from this
-- machine (example/patch/); the app then restarts and the new AppMain reads the downloaded list
-- (patch_version 2) and the new common bundle.
Demo("patch", function()
    CS.BundlePatcher.Get():DownloadPatch("example/patch/patch_list.json", function(progress, total, err, file)
        print("demo: patch progress " .. progress .. " of " .. total .. " bytes, error " .. tostring(err))
    end)
end)
