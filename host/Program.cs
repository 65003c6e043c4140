// Starts the game: builds the scene, runs its first frame, then one command a line from standard
// input until the input ends or the game quits. Arguments: [rows columns [seed]].
using System;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        int rows = 10, columns = 18, seed = 0;
        if ((args.Length != 0 && args.Length != 2 && args.Length != 3) || (args.Length >= 2 && (!int.TryParse(args[0], out rows) || !int.TryParse(args[1], out columns)))
            || (args.Length == 3 && !int.TryParse(args[2], out seed)) || rows < 4 || columns < 4)
        {
            Console.WriteLine("usage: [rows columns [seed]], at least 4 x 4");
            return 2;
        }
        if (args.Length == 3)
        {
            UnityEngine.Random.InitState(seed);
        }
        SceneBuilder.build(rows, columns);
        Commands.frame();
        string line;
        while (!Application.quitting && (line = Console.ReadLine()) != null)
        {
            string answer = Commands.run(line);
            if (answer != null)
            {
                Console.WriteLine(answer);
            }
        }
        return 0;
    }
}
