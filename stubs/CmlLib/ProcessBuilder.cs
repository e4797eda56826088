// Replacement for CmlLib's MLaunchOption and ProcessWrapper (CmlLib is not served by our NuGet).
using System.Diagnostics;
using CmlLib.Core.Auth;

namespace CmlLib.Core.ProcessBuilder;

public class MLaunchOption
{
    public int MaximumRamMb { get; set; }
    public string ServerIp { get; set; } = "";
    public int ServerPort { get; set; }
    public MSession? Session { get; set; }
}

public class ProcessWrapper
{
    private readonly Process process;

    public ProcessWrapper(Process process)
    {
        this.process = process;
    }

    public event EventHandler<string>? OutputReceived;

    public void StartWithEvents()
    {
        DataReceivedEventHandler handler = (sender, e) =>
        {
            if (e.Data != null)
                OutputReceived?.Invoke(this, e.Data);
        };
        process.OutputDataReceived += handler;
        process.ErrorDataReceived += handler;
        process.Start();
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
    }

    public Task WaitForExitTaskAsync() => process.WaitForExitAsync();
}
