// Stand-in for CmlLib's Microsoft sign-in (Microsoft's sign-in service is not rebuilt):
// Authenticate signs in without the network as the machine's user, and the accounts live as long as the process.
namespace CmlLib.Core.Auth.Microsoft;

public static class JELoginHandlerBuilder
{
    public static JELoginHandler BuildDefault() => new JELoginHandler();
}

public class JELoginHandler
{
    public AccountManager AccountManager { get; } = new AccountManager();

    public Task<MSession> Authenticate()
    {
        var session = MSession.CreateOfflineSession(Environment.UserName);
        AccountManager.GetAccounts().Add(session);
        return Task.FromResult(session);
    }

    public Task Signout()
    {
        AccountManager.ClearAccounts();
        return Task.CompletedTask;
    }
}

public class AccountManager
{
    private static readonly List<MSession> accounts = new List<MSession>();

    public List<MSession> GetAccounts() => accounts;

    public void ClearAccounts() => accounts.Clear();
}
