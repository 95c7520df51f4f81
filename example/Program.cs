// The example's start: plays the game with the commands read from standard input.
public static class Program
{
    public static void Main()
    {
        Shell.Run(System.Console.In);
    }
}
