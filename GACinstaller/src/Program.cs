namespace GACinstaller
{
    using System;
    using System.EnterpriseServices.Internal;
    using System.IO;

    class Program
    {
        static void Main(string[] args)
        {
#if true
if (args.Length > 0)
{
    string installPath = AppDomain.CurrentDomain.BaseDirectory;
    Publish pb = new Publish();

                Console.WriteLine("(c) Example Author 2006");
                switch (args[0])
    {
      case "install":
                        // tohle je potreba pro instalatora
        Console.WriteLine("Instaluji soubor ProcessCommander.Design.dll ...");
        pb.GacInstall(Path.Combine(installPath, "ProcessCommander.Design.dll"));
        Console.WriteLine("Instaluji soubor ProcessCommander.UnitCore.dll ...");
        pb.GacInstall(Path.Combine(installPath, "ProcessCommander.UnitCore.dll"));
                        Console.WriteLine("Instaluji soubor ChartFX.Lite.dll ...");
                        pb.GacInstall(Path.Combine(installPath, "ChartFX.Lite.dll"));
        break;

      case "uinstall":
        // toto je potreba pro deployment
                        Console.WriteLine("Odinstalovávám soubor ProcessCommander.Design.dll ...");
                        pb.GacRemove(Path.Combine(installPath, "ProcessCommander.Design.dll"));
                        Console.WriteLine("Odinstalovávám soubor ProcessCommander.UnitCore.dll ...");
        pb.GacRemove(Path.Combine(installPath, "ProcessCommander.UnitCore.dll"));
        Console.WriteLine("Odinstalovávám soubor ChartFX.Lite.dll ...");
        pb.GacRemove(Path.Combine(installPath, "ChartFX.Lite.dll"));
        break;

      default:
        break;
    }
}
#endif
}
    }
}
