/*
 * Runs ParallelGameInstaller against a local HttpListener that answers each request with four
 * bytes and logs its path and Authorization header. Of three mods expected at four bytes, one
 * already matches, one is two bytes long and one is absent, so only the last two must be fetched,
 * with the client's default headers, and both must end at four bytes. Each test instance gets its
 * own temporary folder, which Dispose deletes.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using CmlLib.Core.Files;
using CmlLib.Core.Installers;
using Xunit;

namespace SolneZo.Tests
{
    public class InstallerTests : IDisposable
    {
        private readonly string mods = Directory.CreateTempSubdirectory("solnezo-mods").FullName;

        public void Dispose() => Directory.Delete(mods, true);

        [Fact]
        public async Task Install_DownloadsMissingAndResizedFilesOnly_WithTheClientsHeaders()
        {
            string url = "http://127.0.0.1:" + UtilsTests.FreePort() + "/";
            var requests = new ConcurrentBag<string>();
            using var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            _ = Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context = await listener.GetContextAsync();
                    // Logging the header shows the installer sends requests through the HttpClient
                    // it was given.
                    requests.Add(context.Request.Url.AbsolutePath + " " + context.Request.Headers["Authorization"]);
                    context.Response.OutputStream.Write(new byte[4]);
                    context.Response.Close();
                }
            });
            File.WriteAllBytes(Path.Combine(mods, "kept.jar"), new byte[4]);
            File.WriteAllBytes(Path.Combine(mods, "resized.jar"), new byte[2]);
            GameFile Mod(string name) => new GameFile(name) { Path = Path.Combine(mods, name), Size = 4, Url = url + name };
            var httpClient = new HttpClient();
            httpClient.DefaultRequestHeaders.Add("Authorization", "key");

            await ParallelGameInstaller.CreateAsCoreCount(httpClient).Install(
                new[] { Mod("kept.jar"), Mod("resized.jar"), Mod("missing.jar") }, null, null, CancellationToken.None);

            // Order() sorts the bag because parallel downloads finish in any order; kept.jar must
            // not appear at all.
            Assert.Equal(new[] { "/missing.jar key", "/resized.jar key" }, requests.Order());
            Assert.Equal(4, new FileInfo(Path.Combine(mods, "missing.jar")).Length);
            Assert.Equal(4, new FileInfo(Path.Combine(mods, "resized.jar")).Length);
        }
    }
}
