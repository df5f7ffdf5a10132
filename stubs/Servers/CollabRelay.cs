// Stand-in for the vendor's collaboration/chat server (Enterprise.CollabServer, CollabPort for chat lines,
// CollabDataPort for Collaboration messages), which can't be had: a relay on this machine. Each connection first
// sends "name#room"; every later line it sends goes to the other connections of that room on the same port.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace StandIns
{
    public class CollabRelay
    {
        private readonly List<TcpListener> _listeners = new List<TcpListener>();
        private readonly Dictionary<StreamWriter, string> _rooms = new Dictionary<StreamWriter, string>();

        /// <summary>Relays on both ports of the address (127.0.0.1 here) until Stop.</summary>
        public void Start(IPAddress address, int chatPort, int dataPort)
        {
            foreach (int port in new[] { chatPort, dataPort })
            {
                TcpListener listener = new TcpListener(address, port);
                listener.Start();
                _listeners.Add(listener);
                new Thread(() => Accept(listener)) { IsBackground = true }.Start();
            }
        }

        public void Stop()
        {
            foreach (TcpListener listener in _listeners) listener.Stop();
            lock (_rooms)
                foreach (StreamWriter w in _rooms.Keys) w.BaseStream.Close();
        }

        private void Accept(TcpListener listener)
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (SocketException) { return; }
                catch (ObjectDisposedException) { return; }
                new Thread(() => Relay(client, listener)) { IsBackground = true }.Start();
            }
        }

        private void Relay(TcpClient client, TcpListener listener)
        {
            StreamReader reader = new StreamReader(client.GetStream(), Encoding.UTF8);
            StreamWriter writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { AutoFlush = true };
            try
            {
                string join = reader.ReadLine();
                if (join == null || !join.Contains("#")) return;
                // The room is kept per port, so chat lines and data lines never mix.
                string room = listener.LocalEndpoint + "/" + join.Substring(join.IndexOf('#') + 1);
                lock (_rooms) _rooms[writer] = room;
                string line;
                while ((line = reader.ReadLine()) != null)
                    lock (_rooms)
                        foreach (KeyValuePair<StreamWriter, string> other in _rooms)
                            if (other.Key != writer && other.Value == room)
                                try { other.Key.WriteLine(line); } catch (IOException) { }
            }
            catch (IOException) { }
            finally
            {
                lock (_rooms) _rooms.Remove(writer);
                client.Close();
            }
        }
    }
}
