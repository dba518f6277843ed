// The start: `dotnet run --project host [-- SCENE]` starts at Loading (or at SCENE) and reads
// commands, one a line, until quit or the end of its input; then it quits as Unity does.
using System;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Player.Start(args.Length > 0 ? args[0] : "Loading");
            string line;
            while ((line = Console.ReadLine()) != null)
                if (!Player.Do(line, Console.Out)) return 0;
            Player.Do("quit", Console.Out);
            return 0;
        }
    }
}
