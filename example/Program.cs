using System;

namespace Host
{
    /// <summary>Starts the game in S0_MainMenu, or in the scene named as the argument, and reads one
    /// command a line from standard input until it ends; then the game quits.</summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            Commands.Start(args.Length > 0 ? args[0] : "S0_MainMenu");
            string line;
            while ((line = Console.ReadLine()) != null) Commands.Run(line);
            Commands.Quit();
        }
    }
}
