// Stand-in for the Indy.Sockets library, which no package registry serves:
// only the members that TCPtest calls, working over System.Net.Sockets.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Indy.Sockets
{
    public class EIdConnClosedGracefully : Exception
    {
        public EIdConnClosedGracefully() : base("Connection closed gracefully.") { }
    }

    // Line-based reading and writing on one connected socket.
    public class IOHandler
    {
        internal Socket socket;
        StringBuilder input = new StringBuilder();
        byte[] chunk = new byte[4096];
        internal bool closed;

        internal IOHandler(Socket s)
        {
            socket = s;
        }

        public void WriteLn(string line)
        {
            socket.Send(Encoding.ASCII.GetBytes(line + "\r\n"));
        }

        public string ReadLn()
        {
            int end;
            while ((end = input.ToString().IndexOf('\n')) < 0)
            {
                if (closed)
                {
                    throw new EIdConnClosedGracefully();
                }
                Receive();
            }
            string line = input.ToString(0, end).TrimEnd('\r');
            input.Remove(0, end + 1);
            return line;
        }

        public void CheckForDataOnSource(int ms)
        {
            if (!closed && socket.Poll(ms * 1000, SelectMode.SelectRead))
            {
                Receive();
            }
        }

        // A closed connection is not empty: the next ReadLn raises EIdConnClosedGracefully.
        public bool InputBufferIsEmpty()
        {
            return input.Length == 0 && !closed;
        }

        void Receive()
        {
            int n = socket.Receive(chunk);
            if (n == 0)
            {
                closed = true;
            }
            input.Append(Encoding.ASCII.GetString(chunk, 0, n));
        }
    }

    public class TCPConnection
    {
        public IOHandler IOHandler;

        internal TCPConnection(Socket s)
        {
            IOHandler = new IOHandler(s);
        }

        public bool Connected()
        {
            return !IOHandler.closed;
        }
    }

    public class Context
    {
        public TCPConnection Connection;
    }

    public class SocketHandles
    {
        public int DefaultPort;
    }

    public delegate void TIdServerThreadEvent(Context AContext);

    // Listens on Bindings.DefaultPort once Active, and runs OnExecute for each
    // accepted connection on a thread of its own, closing it when OnExecute returns.
    public class TCPServer
    {
        public SocketHandles Bindings = new SocketHandles();
        public event TIdServerThreadEvent OnExecute;
        TcpListener listener;

        public bool Active
        {
            get { return listener != null; }
            set
            {
                // Setting Active to false does nothing in this stub, while Indy's server stops
                // listening when it is deactivated.
                if (value && listener == null)
                {
                    listener = new TcpListener(IPAddress.Any, Bindings.DefaultPort);
                    listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                    listener.Start();
                    Background(Accept);
                }
            }
        }

        void Accept()
        {
            while (true)
            {
                Socket s = listener.AcceptSocket();
                Background(delegate { Execute(s); });
            }
        }

        void Execute(Socket s)
        {
            Context context = new Context();
            context.Connection = new TCPConnection(s);
            try
            {
                OnExecute(context);
            }
            catch (Exception e) when (!(e is ThreadAbortException))
            {
                Console.Error.WriteLine(e);
            }
            s.Close();
        }

        static void Background(ThreadStart work)
        {
            Thread t = new Thread(work);
            t.IsBackground = true;
            t.Start();
        }
    }

    public class TCPClient
    {
        public string Host;
        public int Port;
        public IOHandler IOHandler;

        public void Connect()
        {
            IOHandler = new IOHandler(new TcpClient(Host, Port).Client);
        }

        // the server's next ReadLn on this connection raises EIdConnClosedGracefully
        public void Disconnect()
        {
            IOHandler.closed = true;
            IOHandler.socket.Close();
        }
    }
}
