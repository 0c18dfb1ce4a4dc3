/*
 * Command-line installer that copies or downloads a unit's files and records the unit in
 * UnitList.txt, or removes them again. Main checks the arguments, builds a Descriptor from the
 * path and dispatches to Install or Uinstall; their 0 becomes the exit code. Any failure shows a
 * message box and exits with 1. Install checks the host's major.minor version against the
 * descriptor, fetches each file, keeps a copy of a unit's descriptor under Units and rewrites the
 * list. Uinstall deletes the target files, the list line and the given descriptor file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Windows.Forms;
using UpdateManager.Descriptors;

namespace UpdateManager
{
  /// <summary>
  /// Installs or uninstalls a unit from its descriptor, as the host starts it:
  /// "UpdateManager.exe descriptor install off-line|on-line" or "UpdateManager.exe descriptor uinstall",
  /// with the spaces of the descriptor path written as %%.
  /// </summary>
  public static class Program
  {
    /// <summary>
    /// All paths hang off the folder of this executable, so the host program must lie beside it.
    /// </summary>
    private static readonly string UNITS_DIR = Path.Combine(Application.StartupPath, "Units");
    private static readonly string UNITLIST_FILE = Path.Combine(UNITS_DIR, "UnitList.txt");
    private static readonly string HOST_PATH = Path.Combine(Application.StartupPath, "ProcessCommander.exe");

    [STAThread]
    public static int Main(string[] args)
    {
      if (args.Length < 2)
      {
        MessageBox.Show("Použití: UpdateManager.exe deskriptor install off-line|on-line nebo UpdateManager.exe deskriptor uinstall", "Správce aktualizací");
        return 1;
      }

      try
      {
        // "%%" becomes a space, so "C:\My%%Units\a.pcdr" is read as "C:\My Units\a.pcdr".
        Descriptor descriptor = new Descriptor(args[0].Replace("%%", " "));

        if (args[1] == "install")
          return Install(descriptor, args.Length > 2 && args[2] == "on-line");
        if (args[1] == "uinstall")
          return Uinstall(descriptor);

        // An unknown command falls through to exit code 1.
        MessageBox.Show("Neznámý příkaz " + args[1] + ".", "Správce aktualizací");
      }
      catch (Exception ex)
      {
        MessageBox.Show("Deskriptor " + args[0].Replace("%%", " ") + " nelze zpracovat: " + ex.Message, "Správce aktualizací");
      }
      return 1;
    }

    private static int Install(Descriptor descriptor, bool onLine)
    {
      FileVersionInfo host = FileVersionInfo.GetVersionInfo(HOST_PATH);

      if (!descriptor.SupportedVersions.Contains(new Version(host.FileMajorPart, host.FileMinorPart)))
      {
        MessageBox.Show("Jednotka " + descriptor.Name + " nepodporuje verzi " + host.FileVersion + ".", "Správce aktualizací");
        return 1;
      }

      // Off-line, files come from the folder holding the descriptor; on-line this stays null and
      // is unused.
      string folder = onLine ? null : Path.GetDirectoryName(Path.GetFullPath(descriptor.DescriptorPath));

      foreach (DescriptorFile file in descriptor.Files)
      {
        // A file whose OverWrite flag is false is fetched only when its target is missing.
        if (file.OverWrite || !File.Exists(file.Target))
          Fetch(onLine ? file.Download : Path.Combine(folder, file.FileName), file.Target, onLine);
      }

      if (descriptor.Type == DescriptorType.Unit)
      {
        // A unit's descriptor is kept as Units\CODE.pcdr.
        string kept = Path.Combine(UNITS_DIR, descriptor.CodeName + ".pcdr");

        // Off-line, the copy is skipped when the descriptor already is that file, since File.Copy
        // onto itself throws.
        if (onLine || Path.GetFullPath(descriptor.DescriptorPath) != Path.GetFullPath(kept))
          Fetch(descriptor.DescriptorPath, kept, onLine);

        // The line for this code is removed before the new one is added, so reinstalling keeps one
        // line per code.
        List<string> lines = ReadUnitList(descriptor.CodeName);
        lines.Add(descriptor.CodeName + ";" + kept);
        File.WriteAllLines(UNITLIST_FILE, lines.ToArray());
      }
      return 0;
    }

    private static int Uinstall(Descriptor descriptor)
    {
      foreach (DescriptorFile file in descriptor.Files)
      {
        if (File.Exists(file.Target))
          File.Delete(file.Target);
      }

      File.WriteAllLines(UNITLIST_FILE, ReadUnitList(descriptor.CodeName).ToArray());
      File.Delete(descriptor.DescriptorPath);
      return 0;
    }

    /// <summary>
    /// Lines of UnitList.txt ("CODE;descriptor path") without the line of the given code.
    /// </summary>
    private static List<string> ReadUnitList(string codeName)
    {
      List<string> lines = new List<string>();

      if (File.Exists(UNITLIST_FILE))
      {
        foreach (string line in File.ReadAllLines(UNITLIST_FILE))
        {
          // Matching "CODE;" as a prefix keeps a line for "ABC" when "AB" is removed; empty lines
          // are dropped.
          if (line.Length > 0 && !line.StartsWith(codeName + ";"))
            lines.Add(line);
        }
      }
      return lines;
    }

    private static void Fetch(string source, string target, bool onLine)
    {
      // Creates any missing folders of the target; folders that already exist are left as they
      // are.
      Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(target)));

      if (onLine)
      {
        using (WebClient client = new WebClient())
          client.DownloadFile(source, target);
      }
      else
        File.Copy(source, target, true);
    }
  }
}
