// Replacement for CmlLib's ParallelGameInstaller (CmlLib is not served by our NuGet):
// downloads the files that are missing or have another size, several at a time, and reports its progress.
using CmlLib.Core.Files;

namespace CmlLib.Core.Installers;

/// <summary>
/// Only Done is declared here; CmlLib's enum also has a Queued event type.
/// </summary>
public enum InstallerEventType
{
    Done
}

public class InstallerProgressChangedEventArgs : EventArgs
{
    public InstallerProgressChangedEventArgs(InstallerEventType eventType, string name, int progressedTasks, int totalTasks)
    {
        EventType = eventType;
        Name = name;
        ProgressedTasks = progressedTasks;
        TotalTasks = totalTasks;
    }

    public InstallerEventType EventType { get; }
    public string Name { get; }
    public int ProgressedTasks { get; }
    public int TotalTasks { get; }
}

public class ParallelGameInstaller
{
    private readonly int maxParallelism;
    private readonly HttpClient httpClient;

    private ParallelGameInstaller(int maxParallelism, HttpClient httpClient)
    {
        this.maxParallelism = maxParallelism;
        this.httpClient = httpClient;
    }

    public static ParallelGameInstaller CreateAsCoreCount(HttpClient httpClient) =>
        new ParallelGameInstaller(Environment.ProcessorCount, httpClient);

    public async Task Install(
        IEnumerable<GameFile> gameFiles,
        IProgress<InstallerProgressChangedEventArgs>? fileProgress,
        IProgress<ByteProgress>? byteProgress,
        CancellationToken cancellationToken)
    {
        var files = gameFiles.ToList();
        var downloads = files.Where(f => !File.Exists(f.Path) || new FileInfo(f.Path).Length != f.Size).ToHashSet();
        long totalBytes = downloads.Sum(f => f.Size);
        long progressedBytes = 0;
        int progressedTasks = 0;
        var options = new ParallelOptions { MaxDegreeOfParallelism = maxParallelism, CancellationToken = cancellationToken };
        await Parallel.ForEachAsync(files, options, async (file, token) =>
        {
            if (downloads.Contains(file))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file.Path!))!);
                using var response = await httpClient.GetAsync(file.Url, HttpCompletionOption.ResponseHeadersRead, token);
                response.EnsureSuccessStatusCode();
                await using var source = await response.Content.ReadAsStreamAsync(token);
                await using var target = File.Create(file.Path!);
                var buffer = new byte[81920];
                int read;
                while ((read = await source.ReadAsync(buffer, token)) > 0)
                {
                    await target.WriteAsync(buffer.AsMemory(0, read), token);
                    byteProgress?.Report(new ByteProgress(totalBytes, Interlocked.Add(ref progressedBytes, read)));
                }
            }
            fileProgress?.Report(new InstallerProgressChangedEventArgs(
                InstallerEventType.Done, file.Name, Interlocked.Increment(ref progressedTasks), files.Count));
        });
    }
}
