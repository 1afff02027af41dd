// The host's start: plays Unity's part for the game from standard input, one command a line.
using System;
using System.IO;

namespace Host
{
    public static class Program
    {
        public static void Main()
        {
            // HUNTER_DATA sets the data folder. When it is unset or empty, the folder falls back
            // to .hunter-game in the user's profile.
            string data = Environment.GetEnvironmentVariable("HUNTER_DATA");
            if (string.IsNullOrEmpty(data))
                data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".hunter-game");
            // Only the exact value icons turns the icon map layout on.
            Scenes.MapIcons = Environment.GetEnvironmentVariable("HUNTER_MAP") == "icons";
            var game = new Game(data);
            Console.WriteLine(game.Screen());
            string line;
            while (!game.Quit && (line = Console.ReadLine()) != null)
            {
                // Blank lines are skipped without running a frame.
                if (line.Trim().Length == 0) continue;
                Console.WriteLine("> " + line);
                Console.WriteLine(game.Run(line));
            }
            // After a quit or the end of input, quit runs once more so Application.Quit is
            // reached.
            game.Run("quit");
        }
    }
}
