// Stand-ins for CmlLib's Forge, NeoForge and Fabric installers (the mod loaders' servers are not rebuilt):
// each installs nothing and returns the name of the version that its loader installs.
namespace CmlLib.Core.Installer.Forge
{
    public class NewForgeInstaller
    {
        public NewForgeInstaller(MinecraftLauncher launcher)
        {
        }

        public Task<string> Install(string minecraftVersion, string forgeVersion) =>
            Task.FromResult(minecraftVersion + "-forge-" + forgeVersion);
    }
}

namespace CmlLib.Core.Installer.NeoForge.Installers
{
    public class NeoForgeInstallOptions
    {
    }
}

namespace CmlLib.Core.Installer.NeoForge
{
    using CmlLib.Core.Installer.NeoForge.Installers;

    public class NeoForgeInstaller
    {
        public NeoForgeInstaller(MinecraftLauncher launcher)
        {
        }

        public Task<string> Install(string minecraftVersion, string neoforgeVersion, NeoForgeInstallOptions options) =>
            Task.FromResult("neoforge-" + neoforgeVersion);
    }
}

namespace CmlLib.Core.ModLoaders.FabricMC
{
    public class FabricInstaller
    {
        public FabricInstaller(HttpClient httpClient)
        {
        }

        public Task<string> Install(string minecraftVersion, string loaderVersion, MinecraftPath path) =>
            Task.FromResult("fabric-loader-" + loaderVersion + "-" + minecraftVersion);
    }
}
