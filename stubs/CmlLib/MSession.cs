// Replacement for CmlLib's MSession (CmlLib is not served by our NuGet): the player's session for the game.
using System.Security.Cryptography;
using System.Text;

namespace CmlLib.Core.Auth;

public class MSession
{
    public MSession(string username, string accessToken, string uuid)
    {
        Username = username;
        AccessToken = accessToken;
        UUID = uuid;
    }

    public string Username { get; }
    public string AccessToken { get; }
    public string UUID { get; }

    // The game's offline UUID: version 3, from the MD5 of "OfflinePlayer:" and the name.
    public static MSession CreateOfflineSession(string username)
    {
        byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes("OfflinePlayer:" + username));
        hash[6] = (byte)(hash[6] & 0x0f | 0x30);
        hash[8] = (byte)(hash[8] & 0x3f | 0x80);
        return new MSession(username, "offline", Convert.ToHexString(hash).ToLowerInvariant());
    }
}
