using System;

/// <summary>
/// Plays the game from typed commands, one a line, and prints what the player sees after each.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Host.Start();
        Console.WriteLine(Host.Usage);
        Console.WriteLine(Host.Status());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length > 0)
            {
                try
                {
                    Host.Do(line);
                }
                catch (FormatException)
                {
                    Console.WriteLine(Host.Usage);
                }
                Console.WriteLine(Host.Status());
            }
        }
    }
}
