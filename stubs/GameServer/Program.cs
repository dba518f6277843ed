// Stand-in for the game's servers (the SDK server's more-games list and the game server): starts
// the server on 127.0.0.1 at the port given (the argument, else the setting GAME_SERVER_PORT, else
// 7982, the port the game names) and serves until its input ends.
using System;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string setting = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
            using (var server = new Server(int.TryParse(setting, out int port) ? port : 7982))
            {
                Console.WriteLine("Game server on http://127.0.0.1:" + server.Port + "/");
                while (Console.ReadLine() != null) { }
            }
            return 0;
        }
    }
}
