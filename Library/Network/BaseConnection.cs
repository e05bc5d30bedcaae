/*
 * Runs one peer's TCP traffic across two threads. A background thread reads length-prefixed frames
 * and queues the decoded packets. The owner's thread calls Process to dispatch them, write out
 * queued sends and close the link. The volatile Disconnecting flag is how either side signals the
 * end, and Disconnect then closes the socket once and calls OnDisconnected.
 */
using System.Collections.Concurrent;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace Library.Network
{
    /// <summary>
    /// One end of a TCP link. Frames are an int length then the packet's bytes. A receive thread queues
    /// the packets; the owner's loop calls Process, which hands each to this object's Process(PacketType)
    /// method, sends the queued packets and notices a lost link.
    /// </summary>
    public abstract class BaseConnection
    {
        /// <summary>
        /// Shared by every connection, it maps (connection type, packet type) to the matching
        /// Process method, null included, so reflection runs once per pair.
        /// </summary>
        private static readonly ConcurrentDictionary<(Type, Type), MethodInfo> Handlers = new ConcurrentDictionary<(Type, Type), MethodInfo>();

        public readonly TcpClient Client;
        private readonly BinaryWriter Writer;
        private readonly ConcurrentQueue<Packet> ReceiveList = new ConcurrentQueue<Packet>(), SendList = new ConcurrentQueue<Packet>();
        /// <summary>
        /// Written by the receive thread and read by the owner's thread, hence volatile.
        /// </summary>
        private volatile bool Disconnecting;
        public bool Disconnected { get; private set; }

        protected BaseConnection(TcpClient client)
        {
            Client = client;
            Client.NoDelay = true;
            Writer = new BinaryWriter(client.GetStream());
            // Background, so a still-blocked read never keeps the process alive.
            new Thread(ReceiveLoop) { IsBackground = true }.Start();
        }

        private void ReceiveLoop()
        {
            try
            {
                BinaryReader reader = new BinaryReader(Client.GetStream());
                while (!Disconnecting)
                {
                    int length = reader.ReadInt32();
                    byte[] data = reader.ReadBytes(length);
                    // Fewer bytes than the length means the stream ended mid-frame. A bad length
                    // or a Packet.Read failure throws instead, and either way the loop ends and
                    // Disconnecting is set.
                    if (data.Length < length) break;
                    ReceiveList.Enqueue(Packet.Read(data));
                }
            }
            catch (Exception) { }
            Disconnecting = true;
        }

        public virtual void Enqueue(Packet p)
        {
            if (p != null && !Disconnecting) SendList.Enqueue(p);
        }

        public void Process()
        {
            while (!Disconnected && ReceiveList.TryDequeue(out Packet p)) Handle(p);

            // Sending stops at the first write failure, and the packets still queued are never
            // sent.
            while (!Disconnecting && SendList.TryDequeue(out Packet p))
            {
                try
                {
                    byte[] data = p.GetBytes();
                    Writer.Write(data.Length);
                    Writer.Write(data);
                }
                catch (Exception)
                {
                    Disconnecting = true;
                }
            }

            if (Disconnecting) Disconnect();
        }

        /// <summary>Calls Process(the packet's type) on this object; a packet with no such method is dropped.</summary>
        protected virtual void Handle(Packet p)
        {
            MethodInfo method = Handlers.GetOrAdd((GetType(), p.GetType()), x => x.Item1.GetMethod("Process", new[] { x.Item2 }));
            if (method == null) return;
            try
            {
                method.Invoke(this, new object[] { p });
            }
            catch (TargetInvocationException ex)
            {
                // Rethrows the handler's own exception with its stack trace, which leaves Process
                // before the send loop runs.
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
        }

        public void Disconnect()
        {
            if (Disconnected) return;
            // Setting Disconnecting makes Enqueue refuse new packets, and closing the client ends
            // the receive thread's blocked read.
            Disconnected = Disconnecting = true;
            Client.Close();
            OnDisconnected();
        }

        protected virtual void OnDisconnected()
        {
        }
    }
}
