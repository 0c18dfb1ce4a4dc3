// Stand-in for the Windows environment: under Mono the registry and the special folders start empty.
// It creates in Mono's registry the keys a Windows machine has (HKLM and HKCU
// SOFTWARE\Microsoft\Windows\CurrentVersion\Run and RunOnce, HKLM RunOnceEx) and the per-user Startup
// folder at Windows' place under ApplicationData. Run it once before ProcessCommander.exe:
// mono stubs/bin/WindowsEnvironment.exe
using System;
using System.IO;
using Microsoft.Win32;

namespace WindowsEnvironment
{
  public static class Program
  {
    const string CURRENT_VERSION = @"SOFTWARE\Microsoft\Windows\CurrentVersion\";

    public static void Main()
    {
      foreach (RegistryKey root in new[] { Registry.LocalMachine, Registry.CurrentUser })
      {
        root.CreateSubKey(CURRENT_VERSION + "Run").Close();
        root.CreateSubKey(CURRENT_VERSION + "RunOnce").Close();
      }
      Registry.LocalMachine.CreateSubKey(CURRENT_VERSION + "RunOnceEx").Close();
      Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Microsoft\Windows\Start Menu\Programs\Startup".Replace('\\', Path.DirectorySeparatorChar)));
    }
  }
}
