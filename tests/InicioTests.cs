using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class InicioTests
{
    /// <summary>
    /// Test build folder, from which both executables are copied.
    /// </summary>
    private static readonly string Compilados = AppDomain.CurrentDomain.BaseDirectory;

    // Copies Inicio.exe (and the stand-in Launcher.exe when asked) into a new folder.
    private static string CarpetaDelJuego(bool conLauncher)
    {
        // The "N" GUID format gives every call its own folder, so tests share no files.
        string carpeta = Path.Combine(Path.GetTempPath(), "inicio-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(carpeta);
        File.Copy(Path.Combine(Compilados, "Inicio.exe"), Path.Combine(carpeta, "Inicio.exe"));
        if (conLauncher)
            File.Copy(Path.Combine(Compilados, "Launcher.exe"), Path.Combine(carpeta, "Launcher.exe"));
        return carpeta;
    }

    // Starts Inicio.exe under Mono from another working directory and reads its whole output,
    // that of the programs it starts included, within a bounded time.
    private static (int codigo, string salida) Ejecutar(string carpeta)
    {
        ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Path.Combine(carpeta, "Inicio.exe") + "\"");
        psi.WorkingDirectory = Path.GetTempPath();
        psi.UseShellExecute = false;
        psi.RedirectStandardOutput = true;
        using (Process p = Process.Start(psi))
        {
            // Reading starts before waiting, so a full output pipe cannot stall the child during
            // WaitForExit.
            var salida = p.StandardOutput.ReadToEndAsync();
            bool termino = p.WaitForExit(60000) && salida.Wait(60000);
            // A hung Inicio.exe is killed so it does not outlive the test.
            if (!p.HasExited) p.Kill();
            Assert.True(termino, "Inicio.exe did not end in time");
            return (p.ExitCode, salida.Result);
        }
    }

    [Fact]
    public void NotOpenedByLauncher_StartsLauncherBesideItInItsFolder_AndExitsWith2()
    {
        string carpeta = CarpetaDelJuego(conLauncher: true);

        var (codigo, salida) = Ejecutar(carpeta);

        Assert.Equal(2, codigo);
        Assert.Contains("Launcher.exe started in " + carpeta, salida);
    }

    [Fact]
    public void WithoutLauncher_StartsNothing_AndExitsWith2()
    {
        string carpeta = CarpetaDelJuego(conLauncher: false);

        var (codigo, salida) = Ejecutar(carpeta);

        Assert.Equal(2, codigo);
        // Empty output means neither Inicio.exe nor any started program wrote to standard output.
        Assert.Equal("", salida);
    }
}
