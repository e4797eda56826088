// Replacement for CmlLib's ByteProgress (CmlLib is not served by our NuGet): bytes downloaded of all to download.
namespace CmlLib.Core;

public class ByteProgress
{
    public ByteProgress(long totalBytes, long progressedBytes)
    {
        TotalBytes = totalBytes;
        ProgressedBytes = progressedBytes;
    }

    public long TotalBytes { get; }
    public long ProgressedBytes { get; }

    // Nothing to download counts as done; a ProgressBar refuses NaN.
    public double ToRatio() => TotalBytes == 0 ? 1 : (double)ProgressedBytes / TotalBytes;
}
