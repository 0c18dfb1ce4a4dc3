/*
 * Starts ServiceStandIn.exe on a free loopback port for every test, serving files from a fresh
 * temp directory. Each form's web service proxy is pointed at it by setting Url through the Field
 * helper from HostTests. UpdatesForm reads unit descriptors from the served directory,
 * ActivateForm gets a refusal, and SendRequestForm's request lands in requests.txt there. Dispose
 * kills the service, closes every open form and deletes the directory.
 */
extern alias PL10;
extern alias PW10;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Microsoft.Win32;
using ProcessCommander.AppBase;
using ProcessCommander.Units;
using ProcessCommander.Units.UnitCore;
using Xunit;
using static ProcessCommander.Tests.HostTests;

namespace ProcessCommander.Tests
{
    /// <summary>
    /// The program's service clients against the service stand-in, started on 127.0.0.1 for each test.
    /// </summary>
    public class StandInTests : IDisposable
    {
        readonly string served = Path.Combine(Path.GetTempPath(), "standin-" + Guid.NewGuid().ToString("N"));
        readonly string url;
        readonly Process service;

        public StandInTests()
        {
            Directory.CreateDirectory(served);
            // Port 0 lets the system pick a free port. The listener is stopped again so the
            // service can bind that port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            url = "http://127.0.0.1:" + port + "/";
            ProcessStartInfo info = new ProcessStartInfo(Path.Combine(Application.StartupPath, "ServiceStandIn.exe"), port + " " + served);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            service = Process.Start(info);
            service.StandardOutput.ReadLine(); // written once it listens
        }

        public void Dispose()
        {
            service.Kill();
            service.WaitForExit();
            // Closing a form removes it from OpenForms, so the loop walks backwards to reach every
            // form.
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                Application.OpenForms[i].Close();
            Directory.Delete(served, true);
        }

        static void AddUnit(IUnit unit)
        {
            // Units are added to the static MainForm.App, which each test replaces first; no
            // UnitId is set.
            MainForm.App.Units.Add(new Unit(unit.GetType().Assembly.Location) { UnitInterface = unit });
        }

        [Fact]
        public void UpdatesFormListsOnlyTheNewerUnitTheServiceReturns()
        {
            foreach (string unit in new[] { "PL10;3.1.0.0", "PW10;3.0.0.0" })
                File.WriteAllText(Path.Combine(served, unit.Split(';')[0] + ".pcdr"), "<descriptor><unit name=\"n\" codeName=\"" + unit.Split(';')[0] + "\" author=\"a\" description=\"d\" version=\""
                    + unit.Split(';')[1] + "\" type=\"unit\" supportedVersions=\"3.0\"/></descriptor>");
            MainForm.App = new ApplicationObject();
            AddUnit(new PL10::ProcessCommander.UnitMain());
            AddUnit(new PW10::ProcessCommander.UnitMain());
            UpdatesForm updates = new UpdatesForm();
            Field<ProcessCommanderWS.ProcessCommanderServices>(updates, "pcServices").Url = url + "ProcessCommanderServices.asmx";

            // Behind the activation check: what the form does once it has read UserId and Serial.
            Call(updates, "CheckUnits", 0, "");

            // Only PL10's descriptor URL is listed, so only that served version counts as newer
            // than the loaded unit.
            Assert.Equal(new[] { url + "PL10.pcdr" }, Field<ListView>(updates, "lvUpdates").Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.Equal("Nalezeno 1 nových aktualizací:", Field<Label>(updates, "lStatus").Text);
        }

        [Fact]
        public void ActivationIsRefusedAndNoKeyWritten()
        {
            MainForm.App = new ApplicationObject();
            ActivateForm activate = new ActivateForm();
            Field<ProcessCommanderWS.ProcessCommanderServices>(activate, "pcServices").Url = url + "ProcessCommanderServices.asmx";
            activate.Show();
            Field<TextBox>(activate, "tbUserId").Text = "12";
            Field<TextBox>(activate, "tbSerial").Text = "ABC-DEF";
            string message = null;

            // Exactly one dialog appears, and its text is read from its msgbox_text field before
            // it is closed.
            Assert.Single(WithDialogs(() => Field<Button>(activate, "btnActivate").PerformClick(), f => { message = Field<string>(f, "msgbox_text"); f.Close(); }));

            Assert.Equal("Aktivace se nezdařila.", message);
            // The key may not exist at all, hence the null check before UserId is read.
            RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Alviren\\ProcessCommander\\3.0");
            Assert.Null(key == null ? null : key.GetValue("UserId"));
            Assert.False(MainForm.App.Activated);
            Assert.True(activate.Visible);
        }

        [Fact]
        public void SendRequestOnLineStoresItAndClosesTheForm()
        {
            Form form = new PL10::ProcessLibrary.SendRequestForm("mono", PL10::ProcessLibrary.RequestType.Modification);
            Field<PL10::ProcessLibrary.ProcessLibraryService.ProcessLibraryService>(form, "_service").Url = url + "ProcessLibraryService.asmx";
            form.Show();
            Field<TextBox>(form, "tbComment").Text = "Popis chybí";

            Field<Button>(form, "btnSed").PerformClick();
            // The send completes through the message loop, so events are pumped for up to 250 × 20
            // ms, about five seconds, until the form disposes itself.
            for (int i = 0; i < 250 && !form.IsDisposed; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }

            Assert.True(form.IsDisposed);
            // The service stores each request as one line: request type text, process name and
            // comment, joined by semicolons.
            Assert.Equal(new[] { "Úprava informací;mono;Popis chybí" }, File.ReadAllLines(Path.Combine(served, "requests.txt")));
        }
    }
}
