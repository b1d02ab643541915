/*
 * Builds a path under the app's persistent data folder, with an optional subfolder, and creates
 * the folder when asked.
 */
using System.IO;
using UnityEngine;

public class PathUtil {

	/// <summary>
	/// 获取可写路径.
	/// </summary>
	/// <returns>返回路径.</returns>
    public static string GetWritePath(string folder = null, bool create = false, bool fromAppRoot = false)
	{
        string path = Application.persistentDataPath;
       if ( folder != null )
        {
            // A null folder leaves the persistent data path itself.
            path = string.Format("{0}/{1}", path, folder);
        }

        if (create && !Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }

        return path;
	}
}
