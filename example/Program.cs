using System;
using System.IO;

/// <summary>
/// Starts the game on a command file, or on standard input when no file is named.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
        Session.Start();
        Console.WriteLine(Session.State());
        string line;
        while ((line = input.ReadLine()) != null)
        {
            string state = Session.Do(line);
            if (state != null)
                Console.WriteLine(state);
        }
    }
}
