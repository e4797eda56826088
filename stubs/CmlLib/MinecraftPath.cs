// Replacement for CmlLib's MinecraftPath (CmlLib is not served by our NuGet): the game's folder.
namespace CmlLib.Core;

public class MinecraftPath
{
    public MinecraftPath(string basePath)
    {
        BasePath = basePath;
    }

    public string BasePath { get; set; }
}
