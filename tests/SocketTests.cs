/*
 * Drives real loopback sockets through Sock: a TCP connect, exchange and shutdown; a UDP datagram
 * with its sender; select with a timeout and without; socket and IP options; and a non-blocking
 * recv. Every socket comes from Bound, which binds to port 0 and then reads back the port the OS
 * chose.
 */
using System.Text;
using RTC_SOCKLib;
using Xunit;

namespace RTC_SOCKLib.Tests
{
    public unsafe class SocketTests
    {
        const int AF_INET = (int)SOCK_AF.AF_INET;
        const int SOCK_STREAM = (int)SOCK_TYPES.SOCK_STREAM;
        const int SOCK_DGRAM = (int)SOCK_TYPES.SOCK_DGRAM;

        /// <summary>
        /// A socket bound to 127.0.0.1 on a port that the OS picks, and its address.
        /// </summary>
        static int Bound(int type, out sockaddr address)
        {
            // sin_port stays 0, so bind picks a free port. getsockname then overwrites address
            // with that port, 16 bytes in and out.
            int s = Sock.socket(AF_INET, type, 0);
            var loopback = new sockaddr_in
            {
                sin_len = 16,
                sin_family = AF_INET,
                sin_addr = new in_addr { s_addr = Sock.inet_addr("127.0.0.1") },
            };
            address = *(sockaddr*)&loopback;
            Assert.Equal(0, Sock.bind(s, ref address, 16));
            uint length = 16;
            Assert.Equal(0, Sock.getsockname(s, ref address, ref length));
            return s;
        }

        /// <summary>
        /// Reinterprets the sockaddr as a sockaddr_in to read its port, converting from network to
        /// host order.
        /// </summary>
        static ushort Port(sockaddr address) => Sock.ntohs(((sockaddr_in*)&address)->sin_port);

        [Fact]
        public void TcpConnectsTalksAndShutsDown()
        {
            int listener = Bound(SOCK_STREAM, out var address);
            Assert.Equal(16, address.sa_len);
            Assert.Equal(AF_INET, address.sa_family);
            Assert.NotEqual(0, Port(address));
            Assert.Equal(0, Sock.listen(listener, 1));
            int client = Sock.socket(AF_INET, SOCK_STREAM, 0);
            Assert.Equal(0, Sock.connect(client, ref address, 16));
            var peer = new sockaddr();
            uint length = 16;
            // A backlog of 1 is enough for the single client. accept returns a new descriptor for
            // the connection.
            int server = Sock.accept(listener, ref peer, ref length);
            Assert.True(server > 0);

            var clientName = new sockaddr();
            Sock.getsockname(client, ref clientName, ref length);
            Assert.Equal(0, Sock.getpeername(server, ref peer, ref length));
            // The server must see the client's own local port as its peer's port.
            Assert.Equal(Port(clientName), Port(peer));

            var buffer = stackalloc byte[16];
            fixed (byte* text = "hello"u8)
            {
                Assert.Equal(5, Sock.send(client, text, 5, 0));
                // The MSG_NOTIFICATION flag is refused with -1 and sends nothing, so the server
                // receives exactly 5 bytes.
                Assert.Equal(-1, Sock.send(client, text, 5, (int)SOCK_MSG.MSG_NOTIFICATION));
            }
            Assert.Equal(5, Sock.recv(server, buffer, 16, 0));
            Assert.Equal("hello", Encoding.ASCII.GetString(buffer, 5));
            Assert.Equal(0, Sock.shutdown(client, (int)SOCK_SHUT.SHUT_WR));
            // After the client shuts down writing, recv returns 0 for end of stream.
            Assert.Equal(0, Sock.recv(server, buffer, 16, 0));

            Bound(SOCK_STREAM, out var idle);
            // This socket is bound but never listens, so connecting to it fails with -1.
            Assert.Equal(-1, Sock.connect(Sock.socket(AF_INET, SOCK_STREAM, 0), ref idle, 16));
        }

        [Fact]
        public void UdpDatagramComesWithItsSender()
        {
            int receiver = Bound(SOCK_DGRAM, out var to);
            int sender = Bound(SOCK_DGRAM, out var from);
            fixed (byte* text = "ping"u8)
            {
                Assert.Equal(4, Sock.sendto(sender, text, 4, 0, ref to, 16));
            }
            var buffer = stackalloc byte[16];
            var source = new sockaddr();
            uint length = 16;
            Assert.Equal(4, Sock.recvfrom(receiver, buffer, 16, 0, ref source, ref length));
            Assert.Equal("ping", Encoding.ASCII.GetString(buffer, 4));
            Assert.Equal(16u, length);
            // The source must equal the sender's bound address byte for byte, including sa_len,
            // family and port.
            Assert.Equal(from, source);
        }

        [Fact]
        public void SelectWaitsForADatagram()
        {
            int receiver = Bound(SOCK_DGRAM, out var to);
            var set = new fd_set();
            Sock.FD_SET(receiver, ref set);
            // A 10000 µs (10 ms) wait with nothing queued returns 0 and clears the receiver's bit.
            var timeout = new timeval { tv_usec = 10000 };
            Assert.Equal(0, Sock.select(receiver + 1, &set, null, null, &timeout));
            Assert.False(Sock.FD_ISSET(receiver, ref set));

            fixed (byte* text = "ping"u8)
            {
                Sock.sendto(Sock.socket(AF_INET, SOCK_DGRAM, 0), text, 4, 0, ref to, 16);
            }
            // The bit is set again because the timed-out select cleared it. A null timeout blocks,
            // but the datagram is already sent, so 1 descriptor is ready.
            Sock.FD_SET(receiver, ref set);
            Assert.Equal(1, Sock.select(receiver + 1, &set, null, null, null));
            Assert.True(Sock.FD_ISSET(receiver, ref set));
        }

        [Fact]
        public void OptionsCarryTheRtcNumbers()
        {
            int s = Sock.socket(AF_INET, SOCK_STREAM, 0);
            int value = 1;
            uint length = 4;
            Assert.Equal(0, Sock.setsockopt(s, Sock.SOL_SOCKET, (int)SOCK_OPTFLG.SO_REUSEADDR, &value, 4));
            value = 0;
            Assert.Equal(0, Sock.getsockopt(s, Sock.SOL_SOCKET, (int)SOCK_OPTFLG.SO_REUSEADDR, &value, ref length));
            // Only nonzero is expected, not exactly 1.
            Assert.NotEqual(0, value);
            Assert.Equal(0, Sock.getsockopt(s, Sock.SOL_SOCKET, (int)SOCK_OPTFLG.SO_TYPE, &value, ref length));
            Assert.Equal(SOCK_STREAM, value);

            value = 42;
            Assert.Equal(0, Sock.setsockopt(s, (int)SOCK_IPPROTO.IPPROTO_IP, (int)SOCK_IP.IP_TTL, &value, 4));
            Assert.Equal(0, Sock.getsockopt(s, (int)SOCK_IPPROTO.IPPROTO_IP, (int)SOCK_IP.IP_TTL, &value, ref length));
            Assert.Equal(42, value);

            var timeout = new timeval { tv_sec = 3 };
            Assert.Equal(0, Sock.setsockopt(s, Sock.SOL_SOCKET, (int)SOCK_OPTFLG.SO_RCVTIMEO, &timeout, 8));
            timeout = default;
            // Reset to 8 because length still holds 4 from the int options and the timeval needs
            // 8.
            length = 8;
            Assert.Equal(0, Sock.getsockopt(s, Sock.SOL_SOCKET, (int)SOCK_OPTFLG.SO_RCVTIMEO, &timeout, ref length));
            Assert.Equal(3, timeout.tv_sec);

            // SO_USELOOPBACK cannot be set here and returns -1.
            Assert.Equal(-1, Sock.setsockopt(s, Sock.SOL_SOCKET, (int)SOCK_OPTFLG.SO_USELOOPBACK, &value, 4));
        }

        [Fact]
        public void NonBlockingRecvReturnsAtOnce()
        {
            int s = Bound(SOCK_DGRAM, out _);
            const int O_NONBLOCK = (int)SOCK_FCNTLARG.O_NONBLOCK;
            int flags = Sock.fcntl(s, (int)SOCK_FCNTLCMD.F_GETFL);
            Assert.Equal(0, flags & O_NONBLOCK);
            // ORing into the flags just read keeps every other flag while adding O_NONBLOCK.
            Assert.NotEqual(-1, Sock.fcntl(s, (int)SOCK_FCNTLCMD.F_SETFL, (uint)(flags | O_NONBLOCK)));
            Assert.Equal(O_NONBLOCK, Sock.fcntl(s, (int)SOCK_FCNTLCMD.F_GETFL) & O_NONBLOCK);
            var buffer = stackalloc byte[4];
            // With nothing queued, the non-blocking socket returns -1 immediately instead of
            // waiting.
            Assert.Equal(-1, Sock.recv(s, buffer, 4, 0));
        }
    }
}
