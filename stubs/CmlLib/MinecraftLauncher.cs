// Stand-in for CmlLib's MinecraftLauncher (Minecraft and Mojang's servers are not rebuilt):
// installing a version downloads nothing; the process it builds starts `java` with the game's arguments.
using System.Diagnostics;
using CmlLib.Core.Installers;
using CmlLib.Core.ProcessBuilder;

namespace CmlLib.Core;

public class MinecraftLauncher
{
    private readonly MinecraftPath path;

    public MinecraftLauncher(MinecraftPath path)
    {
        this.path = path;
    }

    public event EventHandler<InstallerProgressChangedEventArgs>? FileProgressChanged;
    public event EventHandler<ByteProgress>? ByteProgressChanged;

    public Task InstallAsync(string version)
    {
        // Fires each progress event once, as one finished task and zero bytes, where CmlLib
        // reports every game file it fetches.
        FileProgressChanged?.Invoke(this, new InstallerProgressChangedEventArgs(InstallerEventType.Done, version, 1, 1));
        ByteProgressChanged?.Invoke(this, new ByteProgress(0, 0));
        return Task.CompletedTask;
    }

    public Task<Process> BuildProcessAsync(string version, MLaunchOption option)
    {
        var info = new ProcessStartInfo("java")
        {
            WorkingDirectory = path.BasePath,
            UseShellExecute = false,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        var session = option.Session!;
        string[] arguments =
        {
            "-Xmx" + option.MaximumRamMb + "m", "net.minecraft.client.main.Main",
            "--username", session.Username, "--uuid", session.UUID, "--accessToken", session.AccessToken,
            "--version", version, "--gameDir", path.BasePath,
            "--server", option.ServerIp, "--port", option.ServerPort.ToString(),
        };
        foreach (string argument in arguments)
            info.ArgumentList.Add(argument);
        return Task.FromResult(new Process { StartInfo = info });
    }

    public async Task<Process> CreateProcessAsync(string version, MLaunchOption option)
    {
        await InstallAsync(version);
        return await BuildProcessAsync(version, option);
    }
}
