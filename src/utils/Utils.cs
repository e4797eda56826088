/*
 * Static helpers and settings shared by the windows: the launcher folder under the user's
 * application data, a blocking HTTP fetch, running work on the UI thread, path tidying, recursive
 * copying and writing an instance's server list. GetWorkingDirectory creates the folder it
 * returns, so DoServerData can save into it straight away. cracked and ram are plain static fields
 * that any window may read or set.
 */
using Cyotek.Data.Nbt;
using System;
using System.IO;
using System.Net.Http;
using System.Windows;

namespace SolneZo.utils
{
    public static class Utils
    {
        public static bool cracked = false;
        public static int ram = 4096;

        // mcsrvstat.us answers only requests that name their program.
        private static readonly HttpClient httpClient = new HttpClient { DefaultRequestHeaders = { { "User-Agent", "SolneZo" } } };

        public static DirectoryInfo GetWorkingDirectory(string path)
        {
            string launcherFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SolneZo");
            // With an empty path the FullName ends in a separator, so callers can append file
            // names directly; a folder that already exists is returned as is.
            return Directory.CreateDirectory(launcherFolder + Path.DirectorySeparatorChar + path);
        }

        public static string GetHTTP(string url)
        {
            try
            {
                // .Result blocks until the body arrives; refused connections and non-success
                // status codes throw, wrapped in AggregateException, and come back as null.
                return httpClient.GetStringAsync(url).Result;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static void DoSync(Action action)
        {
            Application.Current.Dispatcher.Invoke(action);
        }

        public static string NormalizePath(string path)
        {
            return Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        }

        public static void CopyDirectory(string sourceDir, string destinationDir, bool recursive)
        {
            var dir = new DirectoryInfo(sourceDir);
            Directory.CreateDirectory(destinationDir);
            foreach (FileInfo file in dir.GetFiles())
            {
                // Same-named files are overwritten; files only in the destination stay.
                file.CopyTo(Path.Combine(destinationDir, file.Name), true);
            }
            if (recursive)
            {
                foreach (DirectoryInfo subDir in dir.GetDirectories())
                {
                    CopyDirectory(subDir.FullName, Path.Combine(destinationDir, subDir.Name), true);
                }
            }
        }

        public static void DoServerData(string serverIp, string serverName, string instanceName)
        {
            // An unnamed root holds a list named servers with one compound of name and ip tags,
            // saved as the instance's servers.dat.
            var server = new TagCompound("") { Value = { new TagString("name", serverName), new TagString("ip", serverIp) } };
            var root = new TagCompound("") { Value = { new TagList("servers") { Value = { server } } } };
            string instanceFolder = GetWorkingDirectory(Path.Combine("Instances", instanceName)).FullName;
            new NbtDocument(root).Save(Path.Combine(instanceFolder, "servers.dat"));
        }
    }
}
