using System.Collections.Generic;

namespace SolneZo.mcsrvstat
{
    // The answer of mcsrvstat.us's API v3, as far as the launcher reads it.
    public class ServerStatus
    {
        public bool online { get; set; }
        public string icon { get; set; }
        public Players players { get; set; }
        public Motd motd { get; set; }
        public string version { get; set; }
    }

    public class Players
    {
        public int online { get; set; }
        public int max { get; set; }
        public List<Player> list { get; set; }
    }

    public class Player
    {
        public string name { get; set; }
    }

    public class Motd
    {
        public List<string> clean { get; set; }
    }
}
