// Replacement for CmlLib's GameFile (CmlLib is not served by our NuGet): a file to download to Path.
namespace CmlLib.Core.Files;

public class GameFile
{
    public GameFile(string name)
    {
        Name = name;
    }

    public string Name { get; }
    public string? Path { get; set; }
    public long Size { get; set; }
    public string? Url { get; set; }
}
