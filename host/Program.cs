// The start: builds the scenes the engine would load and runs the frame loop with typed commands.
public static class Program
{
    public static int Main(string[] args)
    {
        return 0;
    }
}
