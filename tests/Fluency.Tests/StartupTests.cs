using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// One test at a time: the start runs a message loop of its own and sets process-wide state (Form1's instance, the service addresses).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace System.Runtime.CompilerServices { [AttributeUsage(AttributeTargets.Method)] sealed class ModuleInitializerAttribute : Attribute { } }

namespace Fluency.Tests
{
    public class StartupTests
    {
        // Fluency.exe's settings are read before any test runs: under Mono, the first SOAP client of the tests' AppDomain (which has
        // no entry assembly) hands the configuration to System.Web, after which AppSettings is empty there (not in Fluency.exe).
        [ModuleInitializer]
        internal static void ReadSettings()
        {
            foreach (Type t in new[] { typeof(TesseractOCR), typeof(WSWebServices.WSServices), typeof(WSRegistrationWebServiceClient.Registration) })
                RuntimeHelpers.RunClassConstructor(t.TypeHandle);
        }

        // Runs Program.Main as the exe does (single-instance lock, Form1.GetInstance, Application.Run). The dialogs of the start
        // (the databases are not beside the test host, which is the exe here) are closed as they open. Once the main window shows,
        // a second start (mono Fluency.exe --toggleTimer) hands its command over and exits; the window closes once its timer runs.
        [Fact]
        public void MainShowsTheMainWindow()
        {
            Form1 shown = null;
            Thread ui = null;
            Process second = null;
            FieldInfo timer = typeof(Form1).GetField("_timerMode", BindingFlags.Instance | BindingFlags.NonPublic);
            EventHandler idle = (s, e) =>
            {
                if (Thread.CurrentThread != ui) return;
                var dialog = Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Modal && !f.InvokeRequired);
                Form1 main = Form1.GetInstance(false);
                if (dialog != null) dialog.Close();
                else if (main != null && main.Visible && shown == null)
                {
                    shown = main;
                    second = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Fluency.exe") + "\" --toggleTimer") { UseShellExecute = false });
                }
                else if (shown != null && (bool)timer.GetValue(main)) main.Close();
            };
            ui = new Thread(() =>
            {
                Application.Idle += idle;
                try { typeof(Form1).Assembly.EntryPoint.Invoke(null, null); }
                finally { Application.Idle -= idle; }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(ui.Join(TimeSpan.FromMinutes(2)));
            Assert.True(Program.gotLock);
            Assert.NotNull(shown);
            Assert.False((bool)typeof(Form1).GetField("_crashed", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(shown));
            Assert.True(second.WaitForExit(10000) && second.ExitCode == 0 && (bool)timer.GetValue(shown));
        }
    }
}
