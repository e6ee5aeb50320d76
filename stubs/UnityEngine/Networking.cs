// Stand-in for the Unity engine's networking (UnityEngine.Networking): a server that listens for
// connections, a client that connects to it, messages sent by id with a serialized payload, and the
// discovery that lets a client find a server. It works for real over this machine's sockets: TCP
// for connections, UDP for discovery. Unity's discovery broadcasts on the local network; this one
// asks the named server address every broadcastInterval instead, and the server answers each ask
// with its broadcastData. Sockets run on background threads; what they receive is queued, and
// NetworkTransport.Update() raises it on the calling thread. Unity pumps its network each frame
// inside the engine; here the engine stand-in calls NetworkTransport.Update() at each frame's start.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace UnityEngine.Networking
{
    public class MsgType
    {
        public const short Connect = 32;
        public const short Disconnect = 33;

        /// <summary>The last id the engine uses; the game's own messages take the ids above it.</summary>
        public const short Highest = 47;
    }

    public delegate void NetworkMessageDelegate(NetworkMessage netMsg);

    public class NetworkWriter
    {
        MemoryStream m_Stream = new MemoryStream();
        BinaryWriter m_Writer;

        public NetworkWriter()
        {
            m_Writer = new BinaryWriter(m_Stream, Encoding.UTF8);
        }

        public void Write(int value)
        {
            m_Writer.Write(value);
        }

        public byte[] ToArray()
        {
            m_Writer.Flush();
            return m_Stream.ToArray();
        }
    }

    public class NetworkReader
    {
        BinaryReader m_Reader;

        public NetworkReader(byte[] buffer)
        {
            m_Reader = new BinaryReader(new MemoryStream(buffer), Encoding.UTF8);
        }

        public int ReadInt32()
        {
            return m_Reader.ReadInt32();
        }
    }

    /// <summary>One end of a connection: a frame is the message id, the payload's length and the payload.</summary>
    public class NetworkConnection
    {
        public int connectionId;
        public string address;

        internal TcpClient m_Socket;
        internal volatile bool m_Closed;

        internal bool Send(short msgType, MessageBase msg)
        {
            NetworkWriter payload = new NetworkWriter();
            msg.Serialize(payload);
            byte[] data = payload.ToArray();

            MemoryStream frame = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(frame);
            writer.Write(msgType);
            writer.Write(data.Length);
            writer.Write(data);
            writer.Flush();

            try
            {
                lock (this)
                {
                    m_Socket.GetStream().Write(frame.ToArray(), 0, (int)frame.Length);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Closes this end; nothing more it receives is raised.</summary>
        internal void Close()
        {
            m_Closed = true;
            if (m_Socket != null)
            {
                m_Socket.Close();
            }
        }

        /// <summary>Reads frames until the other end goes away, queueing each for the handlers, then a Disconnect.</summary>
        internal void ReadLoop(Dictionary<short, NetworkMessageDelegate> handlers, Action onDisconnect)
        {
            try
            {
                BinaryReader reader = new BinaryReader(m_Socket.GetStream());
                while (true)
                {
                    short msgType = reader.ReadInt16();
                    int length = reader.ReadInt32();
                    byte[] data = reader.ReadBytes(length);
                    if (data.Length < length)
                    {
                        break;
                    }
                    Raise(handlers, msgType, data, null);
                }
            }
            catch (Exception)
            {
                // The socket was closed, by either end.
            }
            Raise(handlers, MsgType.Disconnect, new byte[0], onDisconnect);
        }

        internal void Raise(Dictionary<short, NetworkMessageDelegate> handlers, short msgType, byte[] data, Action before)
        {
            NetworkTransport.Post(() =>
            {
                if (m_Closed)
                {
                    return;
                }
                if (before != null)
                {
                    before();
                }
                NetworkMessageDelegate handler;
                if (handlers.TryGetValue(msgType, out handler))
                {
                    NetworkMessage message = new NetworkMessage();
                    message.conn = this;
                    message.reader = new NetworkReader(data);
                    handler(message);
                }
            });
        }
    }

    public class NetworkMessage
    {
        public NetworkConnection conn;
        public NetworkReader reader;

        public TMsg ReadMessage<TMsg>() where TMsg : MessageBase, new()
        {
            TMsg msg = new TMsg();
            msg.Deserialize(reader);
            return msg;
        }
    }

    public class NetworkServer
    {
        static TcpListener s_Listener;
        static Dictionary<short, NetworkMessageDelegate> s_Handlers = new Dictionary<short, NetworkMessageDelegate>();
        static Dictionary<int, NetworkConnection> s_Connections = new Dictionary<int, NetworkConnection>();
        static int s_NextConnectionId;

        public static void RegisterHandler(short msgType, NetworkMessageDelegate handler)
        {
            s_Handlers[msgType] = handler;
        }

        /// <summary>Listens for connections on the address (a name or a number) and port; false if it can't.</summary>
        public static bool Listen(string ipAddress, int serverPort)
        {
            TcpListener listener = new TcpListener(NetworkTransport.Resolve(ipAddress), serverPort);
            try
            {
                listener.Start();
            }
            catch (SocketException e)
            {
                Debug.LogWarning("NetworkServer: cannot listen on " + ipAddress + ":" + serverPort + ": " + e.Message);
                return false;
            }
            s_Listener = listener;
            NetworkTransport.StartThread(() => acceptLoop(listener));
            return true;
        }

        static void acceptLoop(TcpListener listener)
        {
            while (true)
            {
                TcpClient socket;
                try
                {
                    socket = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                socket.NoDelay = true;

                NetworkConnection conn = new NetworkConnection();
                conn.connectionId = Interlocked.Increment(ref s_NextConnectionId);
                conn.address = ((IPEndPoint)socket.Client.RemoteEndPoint).Address.ToString();
                conn.m_Socket = socket;
                lock (s_Connections)
                {
                    if (s_Listener != listener)
                    {
                        // Accepted while the server shut down.
                        socket.Close();
                        return;
                    }
                    s_Connections[conn.connectionId] = conn;
                }
                conn.Raise(s_Handlers, MsgType.Connect, new byte[0], null);
                NetworkTransport.StartThread(() => conn.ReadLoop(s_Handlers, () =>
                {
                    lock (s_Connections)
                    {
                        s_Connections.Remove(conn.connectionId);
                    }
                    conn.m_Socket.Close();
                }));
            }
        }

        public static bool SendToClient(int connectionId, short msgType, MessageBase msg)
        {
            NetworkConnection conn;
            lock (s_Connections)
            {
                if (!s_Connections.TryGetValue(connectionId, out conn))
                {
                    return false;
                }
            }
            return conn.Send(msgType, msg);
        }

        /// <summary>Stops listening and closes every connection (the clients see a Disconnect).</summary>
        public static void Shutdown()
        {
            lock (s_Connections)
            {
                if (s_Listener != null)
                {
                    s_Listener.Stop();
                    s_Listener = null;
                }
                foreach (NetworkConnection conn in s_Connections.Values)
                {
                    conn.Close();
                }
                s_Connections.Clear();
            }
        }
    }

    public class NetworkClient
    {
        Dictionary<short, NetworkMessageDelegate> m_Handlers = new Dictionary<short, NetworkMessageDelegate>();
        NetworkConnection m_Connection;
        bool m_Connected;

        public bool isConnected
        {
            get { return m_Connected; }
        }

        public void RegisterHandler(short msgType, NetworkMessageDelegate handler)
        {
            m_Handlers[msgType] = handler;
        }

        /// <summary>Connects in the background: Connect is raised once connected, Disconnect if it fails or ends.</summary>
        public void Connect(string serverIp, int serverPort)
        {
            NetworkConnection conn = new NetworkConnection();
            conn.address = serverIp;
            conn.m_Socket = new TcpClient(AddressFamily.InterNetwork);
            conn.m_Socket.NoDelay = true;
            m_Connection = conn;

            NetworkTransport.StartThread(() =>
            {
                try
                {
                    conn.m_Socket.Connect(NetworkTransport.Resolve(serverIp), serverPort);
                }
                catch (Exception)
                {
                    conn.Raise(m_Handlers, MsgType.Disconnect, new byte[0], () => m_Connected = false);
                    return;
                }
                conn.Raise(m_Handlers, MsgType.Connect, new byte[0], () => m_Connected = true);
                conn.ReadLoop(m_Handlers, () =>
                {
                    m_Connected = false;
                    conn.m_Socket.Close();
                });
            });
        }

        public bool Send(short msgType, MessageBase msg)
        {
            return m_Connected && m_Connection.Send(msgType, msg);
        }

        /// <summary>Closes the connection from this end; no Disconnect is raised here, the server sees one.</summary>
        public void Disconnect()
        {
            m_Connected = false;
            if (m_Connection != null)
            {
                m_Connection.Close();
                m_Connection = null;
            }
        }
    }

    /// <summary>
    /// Finds a server: StartAsServer answers every ask on broadcastPort with broadcastData;
    /// StartAsClient asks serverAddress every broadcastInterval milliseconds and raises
    /// onReceivedBroadcast(fromAddress, data) for each answer.
    /// </summary>
    public class NetworkDiscovery
    {
        public int broadcastPort = 47777;
        public int broadcastInterval = 1000;
        public string broadcastData = "HELLO";
        public string serverAddress = "localhost";

        public event Action<string, string> onReceivedBroadcast;

        UdpClient m_Socket;
        volatile bool m_Running;

        public bool StartAsServer()
        {
            try
            {
                m_Socket = new UdpClient(new IPEndPoint(NetworkTransport.Resolve(serverAddress), broadcastPort));
            }
            catch (SocketException e)
            {
                Debug.LogWarning("NetworkDiscovery: cannot answer on port " + broadcastPort + ": " + e.Message);
                return false;
            }
            m_Running = true;
            UdpClient socket = m_Socket;
            byte[] answer = Encoding.UTF8.GetBytes(broadcastData);
            NetworkTransport.StartThread(() =>
            {
                while (m_Running)
                {
                    try
                    {
                        IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                        socket.Receive(ref from);
                        socket.Send(answer, answer.Length, from);
                    }
                    catch (SocketException)
                    {
                        // An ask whose sender went away; or the socket was closed, which ends the loop.
                    }
                    catch (ObjectDisposedException)
                    {
                        return;
                    }
                }
            });
            return true;
        }

        public bool StartAsClient()
        {
            m_Socket = new UdpClient(AddressFamily.InterNetwork);
            m_Socket.Client.ReceiveTimeout = broadcastInterval;
            m_Running = true;
            UdpClient socket = m_Socket;
            byte[] ask = Encoding.UTF8.GetBytes("?");
            string address = serverAddress;
            int port = broadcastPort;
            int interval = broadcastInterval;
            NetworkTransport.StartThread(() =>
            {
                while (m_Running)
                {
                    DateTime asked = DateTime.UtcNow;
                    try
                    {
                        socket.Send(ask, ask.Length, new IPEndPoint(NetworkTransport.Resolve(address), port));
                        IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                        byte[] data = socket.Receive(ref from);
                        string text = Encoding.UTF8.GetString(data);
                        string fromAddress = from.Address.ToString();
                        NetworkTransport.Post(() =>
                        {
                            if (m_Running && onReceivedBroadcast != null)
                            {
                                onReceivedBroadcast(fromAddress, text);
                            }
                        });
                    }
                    catch (SocketException)
                    {
                        // No answer within the interval (no server there).
                    }
                    catch (ObjectDisposedException)
                    {
                        return;
                    }

                    int left = interval - (int)(DateTime.UtcNow - asked).TotalMilliseconds;
                    if (left > 0)
                    {
                        Thread.Sleep(left);
                    }
                }
            });
            return true;
        }

        public void StopBroadcast()
        {
            m_Running = false;
            if (m_Socket != null)
            {
                m_Socket.Close();
                m_Socket = null;
            }
        }
    }

    public class NetworkTransport
    {
        static ConcurrentQueue<Action> s_Events = new ConcurrentQueue<Action>();

        /// <summary>Raises, on the calling thread, what the sockets have received since the last call; the engine calls it at the start of each frame.</summary>
        public static void Update()
        {
            Action action;
            while (s_Events.TryDequeue(out action))
            {
                action();
            }
        }

        internal static void Post(Action action)
        {
            s_Events.Enqueue(action);
        }

        internal static void StartThread(Action body)
        {
            Thread thread = new Thread(() => body());
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>An address given as a number, or a name's first IPv4 address.</summary>
        internal static IPAddress Resolve(string host)
        {
            IPAddress address;
            if (IPAddress.TryParse(host, out address))
            {
                return address;
            }
            IPAddress[] addresses = Dns.GetHostAddresses(host);
            foreach (IPAddress a in addresses)
            {
                if (a.AddressFamily == AddressFamily.InterNetwork)
                {
                    return a;
                }
            }
            return addresses[0];
        }
    }
}

namespace UnityEngine.Networking.NetworkSystem
{
    public class EmptyMessage : MessageBase
    {
    }
}
