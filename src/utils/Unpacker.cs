/*
 * Forwards to ZipArchive.ExtractToDirectory; with overwrite true, files already at entry paths are
 * replaced.
 */
using System.IO.Compression;

namespace SolneZo.utils
{
    public static class Unpacker
    {
        public static void ExtractToDirectory(ZipArchive archive, string destination, bool overwrite)
        {
            archive.ExtractToDirectory(destination, overwrite);
        }
    }
}
