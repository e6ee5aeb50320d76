// The start: plays the engine's part for the game's scripts. It registers the scenes, loads
// MainScene, steps the frame loop and reads typed commands from standard input (see README).
using System;

static class Program
{
    static int Main()
    {
        PlayerHost.Start();

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!PlayerHost.Execute(line))
            {
                break;
            }
        }

        PlayerHost.Stop();
        return 0;
    }
}
