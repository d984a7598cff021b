// Stand-in for the PLC runtime's half of Sock. On the PLC the RTC runtime supplies the body of
// every Sock method without [Managed]; here each hands on to the method of the same name below,
// which does the work on this machine through libc, translating the RTC's (FreeBSD's) numbers
// and layouts to Linux's and back.
using System;
using System.Buffers.Binary;
using System.Iec61131Lib;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RTC_SOCKLib
{
    internal static unsafe class SockRuntime
    {
        /// <summary>
        /// The RTC's address family numbers to Linux's; -1, which libc refuses, where Linux has
        /// none.
        /// </summary>
        static int LinuxAf(int af) => af switch
        {
            (int)SOCK_AF.AF_UNSPEC or (int)SOCK_AF.AF_LOCAL or (int)SOCK_AF.AF_INET => af,
            (int)SOCK_AF.AF_INET6 => 10,
            _ => -1,
        };

        #region fd_set

        /// <summary>
        /// The 32 words of fd_set; descriptor fd is bit fd % 32 of word fd / 32.
        /// </summary>
        static Span<uint> Words(ref fd_set fdset) =>
            MemoryMarshal.CreateSpan(ref Unsafe.As<fd_set, uint>(ref fdset), (int)(Sock.FD_SETSIZE / Sock.NFDBITS));

        public static void _fd_set(int fd, ref fd_set fdset) =>
            Words(ref fdset)[fd / (int)Sock.NFDBITS] |= 1u << fd % (int)Sock.NFDBITS;

        public static void _fd_clr(int fd, ref fd_set fdset) =>
            Words(ref fdset)[fd / (int)Sock.NFDBITS] &= ~(1u << fd % (int)Sock.NFDBITS);

        public static bool _fd_isset(int fd, ref fd_set fdset) =>
            (Words(ref fdset)[fd / (int)Sock.NFDBITS] & 1u << fd % (int)Sock.NFDBITS) != 0;

        public static void _fd_zero(ref fd_set fdset) => fdset = default;

        #endregion

        #region Byte order

        public static uint htonl(uint hostlong) =>
            BitConverter.IsLittleEndian ? BinaryPrimitives.ReverseEndianness(hostlong) : hostlong;

        public static ushort htons(ushort hostshort) =>
            BitConverter.IsLittleEndian ? BinaryPrimitives.ReverseEndianness(hostshort) : hostshort;

        public static uint ntohl(uint netlong) => htonl(netlong);

        public static ushort ntohs(ushort netshort) => htons(netshort);

        #endregion

        #region Address text

        public static uint inet_addr(IecString80 cp) => Libc.inet_addr((byte*)&cp);

        public static int inet_pton(int af, IecString80 src, void* dst) =>
            Libc.inet_pton(LinuxAf(af), (byte*)&src, dst);

        /// <summary>
        /// The text stays in libc's own buffer, as C's inet_ntoa keeps it.
        /// </summary>
        public static byte* inet_ntoa(in_addr _in) => Libc.inet_ntoa(_in);

        public static byte* inet_ntoa_r(in_addr _in, ref IecString80 buf, uint size) =>
            inet_ntop((int)SOCK_AF.AF_INET, &_in, ref buf, size);

        public static byte* inet_ntop(int af, void* src, ref IecString80 dst, uint size)
        {
            fixed (IecString80* text = &dst)
            {
                return Libc.inet_ntop(LinuxAf(af), src, (byte*)text, size);
            }
        }

        #endregion

        #region Sockets (placeholders)

        public static int _alloc_sa_strage(ref sockaddr_storage addr) => 0;
        public static void _free_sa_strage(ref sockaddr_storage addr) { }
        public static int accept(int s, ref sockaddr addr, ref uint addrlen) => 0;
        public static int bind(int s, ref sockaddr name, uint namelen) => 0;
        public static int connect(int s, ref sockaddr name, uint namelen) => 0;
        public static int getpeername(int s, ref sockaddr name, ref uint namelen) => 0;
        public static int getsockname(int s, ref sockaddr name, ref uint namelen) => 0;
        public static int getsockopt(int s, int level, int optname, void* optval, ref uint optlen) => 0;
        public static int listen(int s, int backlog) => 0;
        public static int recv(int s, void* buff, uint len, int flags) => 0;
        public static int recvfrom(int s, void* buff, uint len, int flags, ref sockaddr from, ref uint fromlen) => 0;
        public static int select(int nfds, fd_set* readfds, fd_set* writefds, fd_set* exceptfds, timeval* timeout) => 0;
        public static int send(int s, void* msg, uint len, int flags) => 0;
        public static int sendto(int s, void* msg, uint len, int flags, ref sockaddr to, uint tolen) => 0;
        public static int setsockopt(int s, int level, int opt, void* optval, uint optlen) => 0;
        public static int shutdown(int s, int how) => 0;
        public static int socket(int af, int type, int protocol) => 0;
        public static int fcntl(int fd, int cmd) => 0;
        public static int fcntl(int fd, int cmd, uint arg) => 0;
        public static int getaddrinfo(IecString80 hostname, IecString80 servname, addrinfo hints, void* res) => 0;
        public static void freeaddrinfo(addrinfo* ai) { }
        public static int getnameinfo(sockaddr sa, uint salen, ref IecString80 host, uint hostlen, ref IecString80 serv, uint servlen, int flags) => 0;
        public static void gai_strerror(int eai_no, ref IecString80 strerr) { }

        #endregion

        /// <summary>
        /// The libc calls that the runtime's work is handed on to.
        /// </summary>
        static class Libc
        {
            const string Lib = "libc";

            [DllImport(Lib)] public static extern uint inet_addr(byte* cp);
            [DllImport(Lib)] public static extern int inet_pton(int af, byte* src, void* dst);
            [DllImport(Lib)] public static extern byte* inet_ntop(int af, void* src, byte* dst, uint size);
            [DllImport(Lib)] public static extern byte* inet_ntoa(in_addr _in);
        }
    }
}
