using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;

// Inicio.exe: punto de entrada del juego. Si lo lanza el Launcher.exe oficial
// abre Main.exe; si no, lanza el parcheador.
internal static class Inicio
{
    private const string MARCA = "XTLauncherExecutable";
    private const string MAIN = "Main.exe";
    private const string LAUNCHER = "Launcher.exe";

    // Huella SHA-256 de Launcher.exe oficial. La comprobacion del padre es por
    // QUE lo ejecuta (imagen + huella).
    private const string HUELLA_LAUNCHER =
        "EA2C896CE4CB5C42887FD0A447F910DF95C35E6E7BEF1E1C708E473AB51EEDCB";

    [STAThread]
    private static int Main(string[] args)
    {
        // Main.exe and Launcher.exe are resolved next to this executable, not the working
        // directory.
        string carpeta = AppDomain.CurrentDomain.BaseDirectory;
        string main = Path.Combine(carpeta, MAIN);
        string launcher = Path.Combine(carpeta, LAUNCHER);

        // Nos ejecuto el parcheador real? entonces abrimos Main.exe.
        if (AbiertoPorLauncher(launcher))
        {
            if (!File.Exists(main))
            {
                MessageBox.Show("No se encontro Main.exe en la carpeta del juego.",
                    "EvnoDor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 1;
            }

            // El mutex marca que el juego esta abierto mientras corre Main.exe.
            using (Mutex mutex = new Mutex(false, MARCA))
            {
                try
                {
                    ProcessStartInfo psi = new ProcessStartInfo(main);
                    psi.WorkingDirectory = carpeta;
                    psi.UseShellExecute = false;
                    Process.Start(psi);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("No se pudo abrir el juego: " + ex.Message,
                        "EvnoDor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return 1;
                }

                // Esperamos a que se cierre Main.exe.
                Thread.Sleep(15000);
                // After the fixed 15 s start delay, this polls every 5 s; the mutex stays held
                // until the loop ends.
                while (HayMainAbierto(main))
                {
                    Thread.Sleep(5000);
                }
            }
            return 0;
        }

        // No nos ejecuto el parcheador: lo lanzamos (si esta) y nos retiramos.
        try
        {
            if (File.Exists(launcher))
            {
                ProcessStartInfo psi = new ProcessStartInfo(launcher);
                psi.WorkingDirectory = carpeta;
                psi.UseShellExecute = true;
                Process.Start(psi);
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show("Abre el juego desde Launcher.exe (" + ex.Message + ")",
                "EvnoDor");
        }
        // Returns 2 whether or not Launcher.exe exists or could be started.
        return 2;
    }

    // El proceso padre (el que nos lanza) es el parcheador legitimo: se mira por
    // QUE LO EJECUTA y por su huella exacta.
    private struct PBI
    {
        /// <summary>
        /// The parent id is read from the sixth field, so the field order and count must not
        /// change.
        /// </summary>
        public IntPtr r1, peb, r2a, r2b, pid, padre;
    }

    [DllImport("ntdll.dll")]
    private static extern int NtQueryInformationProcess(
        IntPtr h, int c, ref PBI i, int l, out int r);
    [DllImport("kernel32.dll", SetLastError = true)]
    private static extern IntPtr OpenProcess(int acceso, bool her, int pid);
    [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
    private static extern bool QueryFullProcessImageName(
        IntPtr h, int f, StringBuilder s, ref int n);
    [DllImport("kernel32.dll")]
    private static extern bool CloseHandle(IntPtr h);

    private static bool AbiertoPorLauncher(string launcher)
    {
        try
        {
            PBI b = new PBI();
            // El padre vive en InheritedFromUniqueProcessId (offset 20 del PBI x86).
            if (NtQueryInformationProcess(Process.GetCurrentProcess().Handle, 0,
                    ref b, Marshal.SizeOf(b), out int r) != 0)
                return false;
            int ppid = b.padre.ToInt32();

            IntPtr pad = OpenProcess(0x1000, false, ppid); // QUERY_LIMITED
            if (pad == IntPtr.Zero) return false;
            StringBuilder sb = new StringBuilder(1024);
            // Passes the buffer size in characters and receives the written length; a longer path
            // makes the call fail, which counts as not opened by the launcher.
            int l = sb.Capacity;
            bool ok = QueryFullProcessImageName(pad, 0, sb, ref l);
            // The handle is closed before checking the result, so neither outcome leaks it.
            CloseHandle(pad);
            if (!ok) return false;

            if (!string.Equals(Path.GetFullPath(sb.ToString()),
                               Path.GetFullPath(launcher),
                               StringComparison.OrdinalIgnoreCase))
                return false;

            // Imagen en su sitio pero con otros bytes: no es el parcheador.
            using (SHA256 s = SHA256.Create())
            using (FileStream f = File.OpenRead(launcher))
            {
                // BitConverter yields uppercase hex pairs joined by dashes, so the ordinal
                // comparison only matches while HUELLA_LAUNCHER stays uppercase, 64 characters.
                string h = BitConverter.ToString(s.ComputeHash(f)).Replace("-", "");
                return h == HUELLA_LAUNCHER;
            }
        }
        catch { return false; }
    }

    private static bool HayMainAbierto(string ruta)
    {
        foreach (Process p in Process.GetProcessesByName(
                     Path.GetFileNameWithoutExtension(ruta)))
        {
            try
            {
                // Same-named executables in other folders don't hold the wait, since the full path
                // must match.
                if (string.Equals(p.MainModule.FileName, ruta,
                                  StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            catch { return true; }
        }
        return false;
    }
}
