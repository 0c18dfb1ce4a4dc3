// Stand-in for the exporter unit EXP10, which is not part of this project. The units hand it an
// ordered list of tags (title, startTable with its column count, th, tr, endTable, emptyLine, text;
// table cells "text*alignment" separated by ';', a text "text;alignment") through PublicMethod_1;
// it writes them as an HTML file in the program folder and tells the user where in a balloon.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Security;
using System.Text;
using System.Windows.Forms;
using ProcessCommander.Units.UnitCore;

namespace ProcessCommander
{
    public class UnitMain : IUnit
    {
        int unitId;
        IMsg msg;

        public string Code { get { return "EXP10"; } }
        public string Name { get { return "Exporter"; } }
        public string HelpCommand { get { return string.Empty; } }

        public bool Load(int unitId, int listViewWidth, IApplication app, IMsg msg, ref MenuStrip mainMenu, ref ContextMenuStrip contextMenu)
        {
            this.unitId = unitId;
            this.msg = msg;
            return true;
        }

        public object PublicMethod_1(object param)
        {
            StringBuilder html = new StringBuilder("<html><head><meta charset=\"utf-8\"/></head><body>\n");

            foreach (KeyValuePair<string, string> tag in (List<KeyValuePair<string, string>>)param)
            {
                switch (tag.Key)
                {
                    case "title": html.AppendFormat("<h1>{0}</h1>\n", SecurityElement.Escape(tag.Value)); break;
                    case "startTable": html.AppendFormat("<table border=\"1\" data-columns=\"{0}\">\n", tag.Value); break;
                    case "endTable": html.Append("</table>\n"); break;
                    case "emptyLine": html.Append("<br/>\n"); break;
                    case "text":
                        int split = tag.Value.LastIndexOf(';');
                        html.AppendFormat("<p align=\"{1}\">{0}</p>\n", SecurityElement.Escape(tag.Value.Substring(0, split)), tag.Value.Substring(split + 1));
                        break;
                    case "th":
                    case "tr":
                        string cell = tag.Key == "th" ? "th" : "td";
                        html.Append("<tr>");
                        foreach (string text in tag.Value.Split(';'))
                        {
                            string[] parts = text.Split('*');
                            html.AppendFormat("<{0} align=\"{2}\">{1}</{0}>", cell, SecurityElement.Escape(parts[0]), parts.Length > 1 ? parts[1] : "left");
                        }
                        html.Append("</tr>\n");
                        break;
                }
            }

            string file = Path.Combine(Application.StartupPath, "Export_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".html");
            File.WriteAllText(file, html.Append("</body></html>\n").ToString(), Encoding.UTF8);
            msg.ShowBaloonTip(unitId, "Exporter", "Export uložen do " + file, ToolTipIcon.Info);
            return file;
        }

        public object PublicMethod_2(object param) { return null; }
        public void AllUnitsLoaded(IUnit[] units) { }
        public void Close() { }
        public void ProcessStarted(Process process) { }
        public void ProcessExited(Process process) { }
        public void ItemsUpdated() { }
        public void DoubleClickItem() { }
        public void ShowSettings() { }
        public void BaloonClicked() { }
    }
}
