using System;
using System.IO;
using Xunit;

// The game's scripts and the stand-in's scene keep static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Captures what the game logs (the stand-in writes it to standard output).</summary>
public abstract class EngineTest : IDisposable
{
    private readonly TextWriter stdout = Console.Out;
    protected readonly StringWriter log = new StringWriter();

    protected EngineTest()
    {
        Console.SetOut(log);
    }

    public void Dispose()
    {
        Console.SetOut(stdout);
    }
}
