// Stand-in for the Unity player: makes what the start scene holds and runs the frame loop.
using System;
using System.Linq;

public static class Program
{
    public static int Main(string[] args)
    {
        Type main = System.Reflection.Assembly.Load("Game").GetTypes().FirstOrDefault(t => t.Name == "Main");
        if (main == null)
        {
            Console.Error.WriteLine("player: class Main is still left out of the build (src/NotYetBuilding.props); nothing to start.");
            return 2;
        }
        Console.Error.WriteLine("player: the engine loop is not written yet.");
        return 2;
    }
}
