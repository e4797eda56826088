/*
 * Plain shapes that Json.NET fills from a manifest; ZipSize and Size are long, so sizes past the
 * int range, such as 5000000000, still fit.
 */
using System.Collections.Generic;

namespace SolneZo.manifest
{
    // api/manifest/NAME_Manifest.json: the modpack's zip and its mods.
    public class Manifest
    {
        public List<ManifestFile> Files { get; set; }
        public string modZipUrl { get; set; }
        public long ZipSize { get; set; }
    }

    public class ManifestFile
    {
        public string FileName { get; set; }
        public long Size { get; set; }
        public string Url { get; set; }
    }
}
