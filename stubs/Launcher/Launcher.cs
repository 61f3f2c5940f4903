// Stand-in for the official Launcher.exe, another program: it only says that it was started
// and where. It does not start Inicio.exe, which would refuse it and start it again.
using System;
using System.IO;

internal static class Launcher
{
    private static int Main()
    {
        Console.WriteLine("Launcher.exe started in " + Directory.GetCurrentDirectory());
        return 0;
    }
}
