/*
 * Exercises the static helpers against real folders, a local HTTP listener and an in-memory zip.
 * Each instance gets a temporary scratch folder that Dispose deletes; tests that use
 * GetWorkingDirectory write into the user's real launcher folder instead, and the server-list test
 * removes its uniquely named instance folder in finally. FreePort is shared with the installer
 * tests.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using SolneZo.utils;
using Xunit;

namespace SolneZo.Tests
{
    public class UtilsTests : IDisposable
    {
        private readonly string scratch = Directory.CreateTempSubdirectory("solnezo-tests").FullName;

        public void Dispose() => Directory.Delete(scratch, true);

        /// <summary>
        /// Binding to port 0 makes the system choose an unused port, which is read back and
        /// released so the caller's HttpListener can take it.
        /// </summary>
        internal static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public async Task GetHTTP_ReturnsTheBodyWithAUserAgent_AndNullWhereNothingListens()
        {
            string url = "http://127.0.0.1:" + FreePort() + "/";
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(url);
                listener.Start();
                // GetHTTP blocks, so it runs on another task while this thread serves the single
                // request.
                Task<string> body = Task.Run(() => Utils.GetHTTP(url + "LauncherVersions.txt"));
                HttpListenerContext context = await listener.GetContextAsync();
                Assert.False(string.IsNullOrEmpty(context.Request.UserAgent));
                byte[] answer = Encoding.UTF8.GetBytes("1.0.2");
                context.Response.OutputStream.Write(answer);
                context.Response.Close();
                Assert.Equal("1.0.2", await body);
            }
            // Once the listener is disposed nothing answers on the port, so the refused connection
            // must come back as null.
            Assert.Null(Utils.GetHTTP(url + "LauncherVersions.txt"));
        }

        [Fact]
        public void GetWorkingDirectory_CreatesTheFolder_AndTheRootEndsInASeparator()
        {
            string root = Utils.GetWorkingDirectory("").FullName;
            Assert.True(Directory.Exists(root));
            // CrackedLogin relies on this when it appends a file name to the root.
            Assert.EndsWith(Path.DirectorySeparatorChar.ToString(), root);
            Assert.True(Utils.GetWorkingDirectory("Install").Exists);
            Assert.Equal(root + "Install", Utils.GetWorkingDirectory("Install").FullName);
        }

        [Fact]
        public void CopyDirectory_CopiesNestedFolders_AndOverwrites()
        {
            string source = Path.Combine(scratch, "overrides");
            string target = Path.Combine(scratch, "instance");
            Directory.CreateDirectory(Path.Combine(source, "config", "mod"));
            File.WriteAllText(Path.Combine(source, "options.txt"), "new");
            File.WriteAllText(Path.Combine(source, "config", "mod", "a.toml"), "a");
            Directory.CreateDirectory(target);
            // The older options.txt makes sure copying replaces an existing file.
            File.WriteAllText(Path.Combine(target, "options.txt"), "old");

            Utils.CopyDirectory(source, target, true);

            Assert.Equal("new", File.ReadAllText(Path.Combine(target, "options.txt")));
            Assert.Equal("a", File.ReadAllText(Path.Combine(target, "config", "mod", "a.toml")));
        }

        [Fact]
        public void ExtractToDirectory_PutsEntriesInPlace_AndOverwrites()
        {
            var zip = new MemoryStream();
            // leaveOpen true keeps the MemoryStream usable after disposing the archive, which is
            // what writes the entries into it.
            using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
            {
                using (var writer = new StreamWriter(archive.CreateEntry("overrides/config/a.toml").Open()))
                    writer.Write("new");
            }
            Directory.CreateDirectory(Path.Combine(scratch, "overrides", "config"));
            File.WriteAllText(Path.Combine(scratch, "overrides", "config", "a.toml"), "old");

            // Rewinding is needed, or the reading archive would start at the end of the stream.
            zip.Position = 0;
            Unpacker.ExtractToDirectory(new ZipArchive(zip), scratch, true);

            Assert.Equal("new", File.ReadAllText(Path.Combine(scratch, "overrides", "config", "a.toml")));
        }

        [Fact]
        public void DoServerData_WritesTheServerListAsNbt()
        {
            string instance = "Tests" + Guid.NewGuid().ToString("N");
            string instanceFolder = Utils.GetWorkingDirectory(Path.Combine("Instances", instance)).FullName;
            try
            {
                Utils.DoServerData("mc.example.net:25565", "Pack", instance);

                // Expected bytes: compound id 10 with an empty name (0,0), list id 9 named servers
                // (length 0,7), element type 10 and count 0,0,0,1, then two string tags of id 8,
                // each with two-byte name and value lengths (20 for the ip), ending with the inner
                // compound's 0 and the root's 0.
                byte[] expected = new byte[] { 10, 0, 0, 9, 0, 7 }.Concat(Encoding.UTF8.GetBytes("servers"))
                    .Concat(new byte[] { 10, 0, 0, 0, 1, 8, 0, 4 }).Concat(Encoding.UTF8.GetBytes("name"))
                    .Concat(new byte[] { 0, 4 }).Concat(Encoding.UTF8.GetBytes("Pack"))
                    .Concat(new byte[] { 8, 0, 2 }).Concat(Encoding.UTF8.GetBytes("ip"))
                    .Concat(new byte[] { 0, 20 }).Concat(Encoding.UTF8.GetBytes("mc.example.net:25565"))
                    .Concat(new byte[] { 0, 0 }).ToArray();
                Assert.Equal(expected, File.ReadAllBytes(Path.Combine(instanceFolder, "servers.dat")));
            }
            finally
            {
                Directory.Delete(instanceFolder, true);
            }
        }
    }
}
