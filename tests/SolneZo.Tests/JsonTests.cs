/*
 * Feeds sample JSON to Json.NET and checks that the launcher's data classes pick out the fields
 * they declare. The server status sample carries extra keys, such as port, hostname, protocol, the
 * raw and html motd and player uuids, which have no property and must be skipped without an error.
 */
using Newtonsoft.Json;
using SolneZo.manifest;
using SolneZo.mcsrvstat;
using Xunit;

namespace SolneZo.Tests
{
    public class JsonTests
    {
        [Fact]
        public void ServerStatus_ReadsWhatMcsrvstatAnswers()
        {
            string answer = @"{""online"":true,""ip"":""203.0.113.5"",""port"":25565,""hostname"":""mc.example.net"",
                ""version"":""1.20.1"",""protocol"":{""version"":763,""name"":""1.20.1""},
                ""icon"":""data:image/png;base64,iVBORw0KGgo="",
                ""motd"":{""raw"":[""\u00a7aPack Server""],""clean"":[""Pack Server""],""html"":[""<span>Pack Server</span>""]},
                ""players"":{""online"":2,""max"":20,""list"":[{""name"":""Alex"",""uuid"":""a""},{""name"":""Steve"",""uuid"":""b""}]}}";

            ServerStatus status = JsonConvert.DeserializeObject<ServerStatus>(answer);

            Assert.True(status.online);
            // The first 22 characters are the data-URI prefix up to and including the comma, so
            // this compares the payload and shows that icon keeps the whole string.
            Assert.Equal("iVBORw0KGgo=", status.icon.Substring(22));
            Assert.Equal("Pack Server", status.motd.clean[0]);
            Assert.Equal(2, status.players.online);
            Assert.Equal(20, status.players.max);
            Assert.Equal(new[] { "Alex", "Steve" }, status.players.list.ConvertAll(p => p.name));
            Assert.Equal("1.20.1", status.version);
        }

        [Fact]
        public void Manifest_ReadsTheModpackManifest()
        {
            string json = @"{""modZipUrl"":""https://files.example.net/Pack.zip"",""ZipSize"":5000000000,
                ""Files"":[{""FileName"":""jei.jar"",""Size"":1234,""Url"":""https://files.example.net/jei.jar""}]}";

            Manifest manifest = JsonConvert.DeserializeObject<Manifest>(json);

            Assert.Equal("https://files.example.net/Pack.zip", manifest.modZipUrl);
            // 5000000000 is beyond the int range, so this proves ZipSize is read as a long.
            Assert.Equal(5000000000, manifest.ZipSize);
            ManifestFile file = Assert.Single(manifest.Files);
            Assert.Equal("jei.jar", file.FileName);
            Assert.Equal(1234, file.Size);
            Assert.Equal("https://files.example.net/jei.jar", file.Url);
        }
    }
}
