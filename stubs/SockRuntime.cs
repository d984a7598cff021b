// Stand-in for the PLC runtime's half of Sock. On the PLC the RTC runtime supplies the body of
// every Sock method without [Managed]; here each hands on to the method of the same name below,
// which does the work on this machine through libc, translating the RTC's (FreeBSD's) numbers
// and layouts to Linux's and back.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Iec61131Lib;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using static RTC_SOCKLib.SOCK_AI;
using static RTC_SOCKLib.SOCK_EAI;
using static RTC_SOCKLib.SOCK_IP;
using static RTC_SOCKLib.SOCK_MSG;
using static RTC_SOCKLib.SOCK_NI;
using static RTC_SOCKLib.SOCK_OPTFLG;

namespace RTC_SOCKLib
{
    /// <summary>
    /// Carries each socket call from the RTC's conventions to Linux's libc and back. On the way in,
    /// it rewrites address families, message, addrinfo and nameinfo flag bits, socket and IP option
    /// numbers, the byte sa_len/sa_family head, the RTC's two-int timeval and the O_NONBLOCK bit.
    /// On the way out, accept, getpeername, getsockname and recvfrom go through GiveBack, which
    /// fills a 128-byte buffer and writes it back in the RTC's layout, cut to the caller's namelen.
    /// Flags or options with no Linux counterpart return -1 or EAI_BADFLAGS before libc is reached,
    /// so libc does not set errno for them. getaddrinfo copies libc's list into calloc'd blocks,
    /// one per node, so its result must be released with this class's freeaddrinfo rather than
    /// libc's.
    /// </summary>
    internal static unsafe class SockRuntime
    {
        /// <summary>
        /// The size of sockaddr_storage, the RTC's and Linux's: room for any address.
        /// </summary>
        const uint SockaddrStorageSize = 128;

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

        static int RtcAf(int af) => af == 10 ? (int)SOCK_AF.AF_INET6 : af;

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

        #region Sockets

        /// <summary>
        /// The caller's namelen bytes of the address that name begins.
        /// </summary>
        static Span<byte> Bytes(ref sockaddr name, uint namelen) =>
            MemoryMarshal.CreateSpan(ref Unsafe.As<sockaddr, byte>(ref name), (int)namelen);

        /// <summary>
        /// An RTC sockaddr of namelen bytes, rewritten for libc: the byte sa_len and the byte
        /// sa_family become Linux's 16-bit family; the rest is the same.
        /// </summary>
        static byte[] ToLinux(ref sockaddr name, uint namelen)
        {
            var address = Bytes(ref name, namelen).ToArray();
            MemoryMarshal.Write(address, (ushort)LinuxAf(name.sa_family));
            return address;
        }

        /// <summary>
        /// Rewrites the head of a Linux sockaddr of length bytes in the RTC's form, sa_len set.
        /// </summary>
        static void ToRtcHead(Span<byte> address, uint length)
        {
            int family = MemoryMarshal.Read<ushort>(address);
            address[0] = (byte)length;
            address[1] = (byte)RtcAf(family);
        }

        delegate int AddressCall(byte[] address, ref uint length);

        /// <summary>
        /// Runs a call that gives back an address; unless it returns -1, writes the address in the
        /// RTC's form into name, no more than namelen bytes, and sets namelen to its length.
        /// </summary>
        static int GiveBack(ref sockaddr name, ref uint namelen, AddressCall call)
        {
            var address = new byte[SockaddrStorageSize];
            uint length = SockaddrStorageSize;
            int result = call(address, ref length);
            if (result >= 0)
            {
                ToRtcHead(address, length);
                address.AsSpan(0, (int)Math.Min(length, namelen)).CopyTo(Bytes(ref name, namelen));
                namelen = length;
            }
            return result;
        }

        /// <summary>
        /// The bits of flags through map to Linux's; -1 where a bit has no counterpart.
        /// </summary>
        static int LinuxBits(int flags, (int Rtc, int Linux)[] map)
        {
            int bits = 0;
            foreach (var (rtc, linux) in map)
            {
                if ((flags & rtc) != 0)
                {
                    bits |= linux;
                    flags &= ~rtc;
                }
            }
            return flags == 0 ? bits : -1;
        }

        static readonly (int, int)[] MessageFlags =
        {
            ((int)MSG_OOB, 0x1), ((int)MSG_PEEK, 0x2), ((int)MSG_DONTROUTE, 0x4), ((int)MSG_EOR, 0x80),
            ((int)MSG_TRUNC, 0x20), ((int)MSG_CTRUNC, 0x8), ((int)MSG_WAITALL, 0x100),
            ((int)MSG_DONTWAIT, 0x40), ((int)MSG_NBIO, 0x40), ((int)MSG_NOSIGNAL, 0x4000),
        };

        static readonly Dictionary<int, int> SocketOptions = new()
        {
            [(int)SO_DEBUG] = 1, [(int)SO_ACCEPTCONN] = 30, [(int)SO_REUSEADDR] = 2, [(int)SO_KEEPALIVE] = 9,
            [(int)SO_DONTROUTE] = 5, [(int)SO_BROADCAST] = 6, [(int)SO_LINGER] = 13, [(int)SO_OOBINLINE] = 10,
            [(int)SO_REUSEPORT] = 15, [(int)SO_TIMESTAMP] = 29, [(int)SO_SNDBUF] = 7, [(int)SO_RCVBUF] = 8,
            [(int)SO_SNDLOWAT] = 19, [(int)SO_RCVLOWAT] = 18, [(int)SO_SNDTIMEO] = 21, [(int)SO_RCVTIMEO] = 20,
            [(int)SO_ERROR] = 4, [(int)SO_TYPE] = 3,
        };

        static readonly Dictionary<int, int> IpOptions = new()
        {
            [(int)IP_OPTIONS] = 4, [(int)IP_HDRINCL] = 3, [(int)IP_TOS] = 1, [(int)IP_TTL] = 2,
            [(int)IP_RECVOPTS] = 6, [(int)IP_RECVRETOPTS] = 7, [(int)IP_RETOPTS] = 7,
            [(int)IP_MULTICAST_IF] = 32, [(int)IP_MULTICAST_TTL] = 33, [(int)IP_MULTICAST_LOOP] = 34,
            [(int)IP_ADD_MEMBERSHIP] = 35, [(int)IP_DROP_MEMBERSHIP] = 36, [(int)IP_IPSEC_POLICY] = 16,
            [(int)IP_RECVTTL] = 12, [(int)IP_MINTTL] = 21, [(int)IP_ADD_SOURCE_MEMBERSHIP] = 39,
            [(int)IP_DROP_SOURCE_MEMBERSHIP] = 40, [(int)IP_BLOCK_SOURCE] = 38, [(int)IP_UNBLOCK_SOURCE] = 37,
            [(int)IP_MSFILTER] = 41, [(int)MCAST_JOIN_GROUP] = 42, [(int)MCAST_LEAVE_GROUP] = 45,
            [(int)MCAST_JOIN_SOURCE_GROUP] = 46, [(int)MCAST_LEAVE_SOURCE_GROUP] = 47,
            [(int)MCAST_BLOCK_SOURCE] = 43, [(int)MCAST_UNBLOCK_SOURCE] = 44,
        };

        /// <summary>
        /// SOL_SOCKET and IPPROTO_IP options to Linux's numbers, false where Linux has none; other
        /// levels pass through.
        /// </summary>
        static bool LinuxOption(ref int level, ref int opt)
        {
            if (level == Sock.SOL_SOCKET)
            {
                level = 1;
                return SocketOptions.TryGetValue(opt, out opt);
            }
            return level != (int)SOCK_IPPROTO.IPPROTO_IP || IpOptions.TryGetValue(opt, out opt);
        }

        static bool IsTimeout(int level, int opt) =>
            level == Sock.SOL_SOCKET && opt is (int)SO_SNDTIMEO or (int)SO_RCVTIMEO;

        public static int socket(int af, int type, int protocol) => Libc.socket(LinuxAf(af), type, protocol);

        public static int bind(int s, ref sockaddr name, uint namelen) =>
            Libc.bind(s, ToLinux(ref name, namelen), namelen);

        public static int connect(int s, ref sockaddr name, uint namelen) =>
            Libc.connect(s, ToLinux(ref name, namelen), namelen);

        public static int listen(int s, int backlog) => Libc.listen(s, backlog);

        public static int accept(int s, ref sockaddr addr, ref uint addrlen) =>
            GiveBack(ref addr, ref addrlen, (byte[] address, ref uint length) => Libc.accept(s, address, ref length));

        public static int getpeername(int s, ref sockaddr name, ref uint namelen) =>
            GiveBack(ref name, ref namelen, (byte[] address, ref uint length) => Libc.getpeername(s, address, ref length));

        public static int getsockname(int s, ref sockaddr name, ref uint namelen) =>
            GiveBack(ref name, ref namelen, (byte[] address, ref uint length) => Libc.getsockname(s, address, ref length));

        public static int send(int s, void* msg, uint len, int flags)
        {
            int linuxFlags = LinuxBits(flags, MessageFlags);
            return linuxFlags < 0 ? -1 : (int)Libc.send(s, msg, len, linuxFlags);
        }

        public static int recv(int s, void* buff, uint len, int flags)
        {
            int linuxFlags = LinuxBits(flags, MessageFlags);
            return linuxFlags < 0 ? -1 : (int)Libc.recv(s, buff, len, linuxFlags);
        }

        public static int sendto(int s, void* msg, uint len, int flags, ref sockaddr to, uint tolen)
        {
            int linuxFlags = LinuxBits(flags, MessageFlags);
            return linuxFlags < 0 ? -1 : (int)Libc.sendto(s, msg, len, linuxFlags, ToLinux(ref to, tolen), tolen);
        }

        public static int recvfrom(int s, void* buff, uint len, int flags, ref sockaddr from, ref uint fromlen)
        {
            int linuxFlags = LinuxBits(flags, MessageFlags);
            return linuxFlags < 0 ? -1 : GiveBack(ref from, ref fromlen, (byte[] address, ref uint length) =>
                (int)Libc.recvfrom(s, buff, len, linuxFlags, address, ref length));
        }

        /// <summary>
        /// The fd_sets pass as they are: Linux's holds the same bits on these machines.
        /// </summary>
        public static int select(int nfds, fd_set* readfds, fd_set* writefds, fd_set* exceptfds, timeval* timeout)
        {
            var linuxTimeout = timeout == null ? default : new LinuxTimeval(*timeout);
            return Libc.select(nfds, readfds, writefds, exceptfds, timeout == null ? null : &linuxTimeout);
        }

        public static int setsockopt(int s, int level, int opt, void* optval, uint optlen)
        {
            bool isTimeout = IsTimeout(level, opt);
            if (!LinuxOption(ref level, ref opt))
            {
                return -1;
            }
            if (!isTimeout)
            {
                return Libc.setsockopt(s, level, opt, optval, optlen);
            }
            var linuxTimeout = new LinuxTimeval(*(timeval*)optval);
            return Libc.setsockopt(s, level, opt, &linuxTimeout, (uint)sizeof(LinuxTimeval));
        }

        public static int getsockopt(int s, int level, int optname, void* optval, ref uint optlen)
        {
            bool isTimeout = IsTimeout(level, optname);
            if (!LinuxOption(ref level, ref optname))
            {
                return -1;
            }
            if (!isTimeout)
            {
                return Libc.getsockopt(s, level, optname, optval, ref optlen);
            }
            LinuxTimeval linuxTimeout;
            uint length = (uint)sizeof(LinuxTimeval);
            int result = Libc.getsockopt(s, level, optname, &linuxTimeout, ref length);
            if (result == 0)
            {
                *(timeval*)optval = new timeval { tv_sec = (int)linuxTimeout.tv_sec, tv_usec = (int)linuxTimeout.tv_usec };
                optlen = (uint)sizeof(timeval);
            }
            return result;
        }

        public static int shutdown(int s, int how) => Libc.shutdown(s, how);

        public static int fcntl(int fd, int cmd) => fcntl(fd, cmd, 0);

        /// <summary>
        /// F_GETFL and F_SETFL carry the RTC's O_NONBLOCK, 0x0004, where Linux's is 0x800.
        /// </summary>
        public static int fcntl(int fd, int cmd, uint arg)
        {
            if (cmd == (int)SOCK_FCNTLCMD.F_SETFL)
            {
                arg = SwapBit(arg, (uint)SOCK_FCNTLARG.O_NONBLOCK, 0x800);
            }
            int result = Libc.fcntl(fd, cmd, arg);
            return cmd == (int)SOCK_FCNTLCMD.F_GETFL && result >= 0
                ? (int)SwapBit((uint)result, 0x800, (uint)SOCK_FCNTLARG.O_NONBLOCK) : result;
        }

        static uint SwapBit(uint bits, uint from, uint to) => (bits & from) == 0 ? bits : bits & ~from | to;

        #endregion

        #region Name resolution and sockaddr_storage

        static readonly (int, int)[] AddrinfoFlags =
        {
            ((int)AI_PASSIVE, 0x1), ((int)AI_CANONNAME, 0x2), ((int)AI_NUMERICHOST, 0x4), ((int)AI_NUMERICSERV, 0x400),
            ((int)AI_ALL, 0x10), ((int)AI_ADDRCONFIG, 0x20), ((int)AI_V4MAPPED, 0x8),
        };

        static readonly (int, int)[] NameinfoFlags =
        {
            ((int)NI_NOFQDN, 0x4), ((int)NI_NUMERICHOST, 0x1), ((int)NI_NAMEREQD, 0x8), ((int)NI_NUMERICSERV, 0x2),
            ((int)NI_DGRAM, 0x10),
        };

        /// <summary>
        /// glibc's EAI_* codes, negative, to the RTC's. glibc's EAI_NODATA (-5) and EAI_ADDRFAMILY
        /// (-9) come last, as EAI_NONAME, so that gai_strerror finds -2 for it first.
        /// </summary>
        static readonly Dictionary<int, int> AddrinfoErrors = new()
        {
            [-1] = (int)EAI_BADFLAGS, [-2] = (int)EAI_NONAME, [-3] = (int)EAI_AGAIN, [-4] = (int)EAI_FAIL,
            [-6] = (int)EAI_FAMILY, [-7] = (int)EAI_SOCKTYPE, [-8] = (int)EAI_SERVICE, [-10] = (int)EAI_MEMORY,
            [-11] = (int)EAI_SYSTEM, [-12] = (int)EAI_OVERFLOW, [-5] = (int)EAI_NONAME, [-9] = (int)EAI_NONAME,
        };

        static int RtcError(int error) => error == 0 ? 0 : AddrinfoErrors.GetValueOrDefault(error, (int)EAI_FAIL);

        /// <summary>
        /// The text for libc; null for empty text, which an IecString80 cannot tell from none.
        /// </summary>
        static byte* Text(IecString80* text) => *(byte*)text == 0 ? null : (byte*)text;

        /// <summary>
        /// Builds libc's list again in the RTC's layout, one block a node that holds the addrinfo,
        /// its address and its canonical name, and writes the head into *res.
        /// </summary>
        public static int getaddrinfo(IecString80 hostname, IecString80 servname, addrinfo hints, void* res)
        {
            int flags = LinuxBits(hints.ai_flags, AddrinfoFlags);
            if (flags < 0)
            {
                return (int)EAI_BADFLAGS;
            }
            var linuxHints = new LinuxAddrinfo
            {
                ai_flags = flags,
                ai_family = LinuxAf(hints.ai_family),
                ai_socktype = hints.ai_socktype,
                ai_protocol = hints.ai_protocol,
            };
            LinuxAddrinfo* list;
            int error = Libc.getaddrinfo(Text(&hostname), Text(&servname), &linuxHints, &list);
            if (error != 0)
            {
                return RtcError(error);
            }
            var next = (addrinfo**)res;
            for (var entry = list; entry != null; entry = entry->ai_next)
            {
                int nameLength = entry->ai_canonname == null
                    ? 0 : MemoryMarshal.CreateReadOnlySpanFromNullTerminated(entry->ai_canonname).Length + 1;
                var node = (addrinfo*)Libc.calloc(1, (nuint)(sizeof(addrinfo) + entry->ai_addrlen + nameLength));
                *node = new addrinfo
                {
                    ai_flags = hints.ai_flags,
                    ai_family = RtcAf(entry->ai_family),
                    ai_socktype = entry->ai_socktype,
                    ai_protocol = entry->ai_protocol,
                    ai_addrlen = entry->ai_addrlen,
                    ai_addr = (sockaddr*)(node + 1),
                };
                var address = new Span<byte>(node->ai_addr, (int)entry->ai_addrlen);
                new Span<byte>(entry->ai_addr, (int)entry->ai_addrlen).CopyTo(address);
                ToRtcHead(address, entry->ai_addrlen);
                if (nameLength > 0)
                {
                    node->ai_canonname = (sbyte*)node->ai_addr + entry->ai_addrlen;
                    Buffer.MemoryCopy(entry->ai_canonname, node->ai_canonname, nameLength, nameLength);
                }
                *next = node;
                next = (addrinfo**)&node->ai_next;
            }
            Libc.freeaddrinfo(list);
            return 0;
        }

        public static void freeaddrinfo(addrinfo* ai)
        {
            while (ai != null)
            {
                var next = (addrinfo*)ai->ai_next;
                Libc.free(ai);
                ai = next;
            }
        }

        /// <summary>
        /// sa holds 16 bytes, so no more than those are handed on; host and serv are written no
        /// further than their lengths and the IecString80 allow.
        /// </summary>
        public static int getnameinfo(sockaddr sa, uint salen, ref IecString80 host, uint hostlen,
            ref IecString80 serv, uint servlen, int flags)
        {
            int linuxFlags = LinuxBits(flags, NameinfoFlags);
            if (linuxFlags < 0)
            {
                return (int)EAI_BADFLAGS;
            }
            var address = ToLinux(ref sa, Math.Min(salen, (uint)sizeof(sockaddr)));
            uint size = (uint)sizeof(IecString80);
            fixed (IecString80* hostText = &host, servText = &serv)
            {
                return RtcError(Libc.getnameinfo(address, (uint)address.Length, (byte*)hostText,
                    Math.Min(hostlen, size), (byte*)servText, Math.Min(servlen, size), linuxFlags));
            }
        }

        public static void gai_strerror(int eai_no, ref IecString80 strerr)
        {
            int error = AddrinfoErrors.FirstOrDefault(pair => pair.Value == eai_no).Key;
            strerr.s.Init(Marshal.PtrToStringUTF8((nint)Libc.gai_strerror(error)));
        }

        /// <summary>
        /// The RTC's sockaddr_storage is 128 bytes; __ss_pad2 gets all past its 16-byte head.
        /// </summary>
        public static int _alloc_sa_strage(ref sockaddr_storage addr)
        {
            addr.__ss_pad2 = (sbyte*)Libc.calloc(1, SockaddrStorageSize - 16);
            return addr.__ss_pad2 == null ? -1 : 0;
        }

        public static void _free_sa_strage(ref sockaddr_storage addr)
        {
            Libc.free(addr.__ss_pad2);
            addr.__ss_pad2 = null;
        }

        #endregion

        /// <summary>
        /// Linux's addrinfo: ai_addr at its natural alignment, before ai_canonname.
        /// </summary>
        struct LinuxAddrinfo
        {
            public int ai_flags;
            public int ai_family;
            public int ai_socktype;
            public int ai_protocol;
            public uint ai_addrlen;
            public byte* ai_addr;
            public byte* ai_canonname;
            public LinuxAddrinfo* ai_next;
        }

        /// <summary>
        /// Linux's timeval: two longs where the RTC's has two ints.
        /// </summary>
        struct LinuxTimeval
        {
            public long tv_sec;
            public long tv_usec;

            public LinuxTimeval(timeval time)
            {
                tv_sec = time.tv_sec;
                tv_usec = time.tv_usec;
            }
        }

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
            [DllImport(Lib)] public static extern int socket(int domain, int type, int protocol);
            [DllImport(Lib)] public static extern int bind(int s, byte[] addr, uint addrlen);
            [DllImport(Lib)] public static extern int connect(int s, byte[] addr, uint addrlen);
            [DllImport(Lib)] public static extern int listen(int s, int backlog);
            [DllImport(Lib)] public static extern int accept(int s, byte[] addr, ref uint addrlen);
            [DllImport(Lib)] public static extern int getpeername(int s, byte[] addr, ref uint addrlen);
            [DllImport(Lib)] public static extern int getsockname(int s, byte[] addr, ref uint addrlen);
            [DllImport(Lib)] public static extern nint send(int s, void* buf, nuint len, int flags);
            [DllImport(Lib)] public static extern nint recv(int s, void* buf, nuint len, int flags);
            [DllImport(Lib)] public static extern nint sendto(int s, void* buf, nuint len, int flags, byte[] addr, uint addrlen);
            [DllImport(Lib)] public static extern nint recvfrom(int s, void* buf, nuint len, int flags, byte[] addr, ref uint addrlen);
            [DllImport(Lib)] public static extern int select(int nfds, fd_set* r, fd_set* w, fd_set* e, LinuxTimeval* timeout);
            [DllImport(Lib)] public static extern int setsockopt(int s, int level, int opt, void* val, uint len);
            [DllImport(Lib)] public static extern int getsockopt(int s, int level, int opt, void* val, ref uint len);
            [DllImport(Lib)] public static extern int shutdown(int s, int how);
            [DllImport(Lib)] public static extern int fcntl(int fd, int cmd, uint arg);
            [DllImport(Lib)] public static extern int getaddrinfo(byte* node, byte* service, LinuxAddrinfo* hints, LinuxAddrinfo** res);
            [DllImport(Lib)] public static extern void freeaddrinfo(LinuxAddrinfo* res);
            [DllImport(Lib)] public static extern int getnameinfo(byte[] sa, uint salen, byte* host, uint hostlen, byte* serv, uint servlen, int flags);
            [DllImport(Lib)] public static extern byte* gai_strerror(int errcode);
            [DllImport(Lib)] public static extern void* calloc(nuint count, nuint size);
            [DllImport(Lib)] public static extern void free(void* block);
        }
    }
}
