using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Remote;
using Message = Remote.Message;

namespace Fluency
{
    static class Program
    {
        // Held by the first start only; later starts hand their command line to it through Remote.Server.
        public static Mutex mutex;
        public static bool gotLock;
        public static Thread mainThread;

        [STAThread]
        static void Main()
        {
            string[] args = Environment.GetCommandLineArgs();
            if (ConsoleArgumentMethods.HelpArgCheck(args))
            {
                ConsoleArgumentMethods.ShowConsoleHelp();
                return;
            }
            mainThread = Thread.CurrentThread;
            mutex = new Mutex(true, Server.Name, out gotLock);
            // Mono's named mutexes are per process: the running instance is the one whose endpoint answers.
            gotLock = !Server.Answers();
            if (!gotLock)
            {
                foreach (Message m in ToCommands(args)) Server.Send(m);
                return;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Form1 form = Form1.GetInstance(true);
            // The constructor only stores a file given on the command line; it opens once the window shows.
            if (args.Length > 1 && File.Exists(args[1]))
                form.Shown += delegate { form.Action(new Message { Command = Remote.Commands.OpenFile, Args = Path.GetFullPath(args[1]) }); };
            Application.Run(form);
        }

        // [file name] [--switch name] [--toggleTimer] as commands for the running instance.
        static System.Collections.Generic.List<Message> ToCommands(string[] args)
        {
            var list = new System.Collections.Generic.List<Message>();
            for (int i = 1; i < args.Length; i++)
            {
                if (args[i] == ConsoleArgumentMethods.SwitchCommandName && i + 1 < args.Length)
                    list.Add(new Message { Command = Remote.Commands.SwitchDocument, Args = args[++i] });
                else if (args[i] == ConsoleArgumentMethods.TimerCommandName)
                    list.Add(new Message { Command = Remote.Commands.ToggleTimer });
                else if (i == 1)
                    list.Add(new Message { Command = Remote.Commands.OpenFile, Args = Path.GetFullPath(args[i]) });
            }
            if (list.Count == 0) list.Add(new Message { Command = Remote.Commands.Ping });
            return list;
        }

        // Error reports go to the vendor's error service (WSServices); a failure to send is not reported again.
        public static void SendEmail(string text)
        {
            new WSServices().SendErrorMessage(text);
        }
    }
}
