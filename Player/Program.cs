/*
 * Runs the game as a console loop: picks a data folder, starts a Session, prints its first screen,
 * then passes each input line to the session and prints the reply.
 */
using System;
using System.IO;

namespace Player
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            // Takes the value after `--data`; a trailing `--data` with no value falls back to the
            // default folder.
            int i = Array.IndexOf(args, "--data");
            string data = i >= 0 && i + 1 < args.Length ? args[i + 1] : DefaultData();
            Session session = new Session(data);
            Console.WriteLine(session.Execute("show"));
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                Console.WriteLine(session.Execute(line));
                // The session has already handled "quit", so the loop returns here. Only running
                // out of input reaches the quit call below.
                if (line.Trim() == "quit")
                {
                    return;
                }
            }
            session.Execute("quit");
        }

        private static string DefaultData()
        {
            string local = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // Uses the current directory when the platform reports no local application-data
            // folder.
            return string.IsNullOrEmpty(local) ? Directory.GetCurrentDirectory() : Path.Combine(local, "Lanravex");
        }
    }
}
