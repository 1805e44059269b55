// Example program doing the host's part, and no more: a window holding both plug-ins' views,
// created as the host creates them, the host's services, the software-update command, and a Phone
// menu that connects and disconnects the stand-in phone.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using HostLibraries.Devices;
using Nokia.CareSuite.Framework;
using Nokia.CareSuite.PlugIns.HardwareTest;
using Nokia.CareSuite.PlugIns.PapiHardwareTest;
using Nokia.CareSuite.ServiceToolApplicationUI;
using Nokia.CareSuite.ServiceToolFramework;
using Nokia.CareSuite.ServiceToolFramework.ActionReportLogging;
using Nokia.CareSuite.WinForms.Views;

namespace HostExample
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new HostWindow(new Phone("Test phone")));
        }
    }

    internal sealed class HostWindow : Form
    {
        private readonly Phone _phone;
        private readonly HardwareTestController _controller;

        public HostWindow(Phone phone)
        {
            _phone = phone;
            Text = "Service tool";
            ClientSize = new Size(1000, 620);

            ApplicationCore core = new ApplicationCore();
            core.ServiceManager.AddService(new ServiceToolExceptionService());
            core.ServiceManager.AddService(new ActionReportLogManager());
            CommandRepository.AddCommand(new SelectPlugInCommand("Software Update",
                plugIn => Console.WriteLine("Bring up plug-in: " + plugIn)));

            _controller = new HardwareTestController(core);
            SplitContainer split = new SplitContainer { Dock = DockStyle.Fill, SplitterDistance = 560 };
            split.Panel1.Controls.Add(new HardwareTestUI(_controller) { Dock = DockStyle.Fill });
            split.Panel2.Controls.Add(new HardwareTestView(PhoneTests()) { Dock = DockStyle.Fill });

            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem phoneMenu = new ToolStripMenuItem("&Phone");
            phoneMenu.DropDownItems.Add("&Connect", null, (sender, e) => Connect());
            phoneMenu.DropDownItems.Add("&Disconnect", null, (sender, e) => _phone.Disconnect());
            menu.Items.Add(phoneMenu);
            Controls.Add(split);
            Controls.Add(menu);
            MainMenuStrip = menu;
            Load += (sender, e) => Connect();
        }

        private void Connect()
        {
            _phone.Connect();
            _controller.SetDevice(_phone);
        }

        /// <summary>One test of the second plug-in for each test the phone offers.</summary>
        private List<Test> PhoneTests()
        {
            XmlDocument definitions = new XmlDocument();
            definitions.LoadXml(_phone.GetTestDefinitions());
            List<Test> tests = new List<Test>();
            foreach (XmlElement test in definitions.GetElementsByTagName("test"))
            {
                string name = test.GetAttribute("name");
                tests.Add(new Test(name, "Runs on the phone.", progress => _phone.RunNamedTest(name, progress),
                                   progress => _phone.StopNamedTest()));
            }
            return tests;
        }
    }
}
