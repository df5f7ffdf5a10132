using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Windows.Forms;

namespace Remote
{
    public enum Commands { OpenFile, SwitchDocument, ToggleTimer, Ping }

    [Serializable]
    public class Message
    {
        public Commands Command;
        public string Args;
    }

    /// <summary>
    /// IPC endpoint of the running instance: a later start sends its commands here, and they run
    /// on the main window's thread through Form1.Action.
    /// </summary>
    public class Server : MarshalByRefObject
    {
        public static readonly string Name = "Fluency2011." + Environment.UserName;
        private const string ObjectName = "Server";
        public static Fluency.Form1 MainForm;

        public static void Run()
        {
            // Named as on .NET: Mono names both ends "unix", and the start's ping has registered the client end already.
            ChannelServices.RegisterChannel(new IpcServerChannel("ipc server", Name), false);
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(Server), ObjectName, WellKnownObjectMode.Singleton);
        }

        public static void Send(Message message)
        {
            if (ChannelServices.RegisteredChannels.Length == 0) ChannelServices.RegisterChannel(new IpcClientChannel(), false);
            ((Server)Activator.GetObject(typeof(Server), "ipc://" + Name + "/" + ObjectName)).Execute(message);
        }

        // True only when a live instance takes a ping; a missing endpoint or one left over by a dead run refuses it.
        public static bool Answers()
        {
            try { Send(new Message { Command = Commands.Ping }); return true; }
            catch { return false; }
        }

        public void Execute(Message message)
        {
            MainForm.BeginInvoke(new MethodInvoker(delegate { MainForm.Action(message); }));
        }

        // The server object lives as long as the process.
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
