// Starts the stand-in servers of this folder on this machine for a run of Fluency.exe (README, "Stand-ins"):
// `mono Stubs.exe [data folder]`; the program's settings then point at the addresses it prints. Stands in for no outside code itself.
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace StandIns
{
    public static class StandInHost
    {
        public static void Main(string[] args)
        {
            string data = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "fluency-standins");
            Directory.CreateDirectory(data);
            Serve(new MTServices(), "http://127.0.0.1:8801/", "MT, MyMemory, SYSTRAN and currency");
            Serve(new UpdateService(Path.Combine(data, "updates")), "http://127.0.0.1:8802/updates/", "updates and error reports");
            Serve(new RegistrationService(), "http://127.0.0.1:8802/registration/", "registration (refuses every key)");
            Serve(new TMTermServer(Path.Combine(data, "server.db"), "user", "password"), "http://127.0.0.1:8803/", "TM & Term server (user/password)");
            Serve(new FlowFilesServer(Path.Combine(data, "flow"), "user", "password"), "http://127.0.0.1:8804/", "FluencyFlow files");
            new CollabRelay().Start(IPAddress.Loopback, 8805, 8806);
            Console.WriteLine("127.0.0.1 8805/8806: chat and collaboration relay");
            Thread.Sleep(Timeout.Infinite);
        }

        private static void Serve(HttpStandIn server, string prefix, string what)
        {
            server.Start(prefix);
            Console.WriteLine(prefix + ": " + what);
        }
    }
}
