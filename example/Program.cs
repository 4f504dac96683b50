using System;

// Plays the game from typed commands, one a line, and prints what the player sees after each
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
                Host.Do(line);
                Console.WriteLine(Host.Status());
            }
        }
    }
}
