using System.Iec61131Lib;
using Eclr;

namespace RTC_SOCKLib
{
    /// <summary>
    /// RTC OS POSIX API.
    /// </summary>
    [Native]
    public static class Sock
    {
        /// <summary>
        /// FD_SETSIZE divided by NFDBITS gives 1024 / 32 = 32 words, which is the number of
        /// __fds_bits fields in fd_set. Change these constants and the struct together.
        /// </summary>
        [Managed] public const uint FD_SETSIZE = 1024;
        [Managed] public const uint NFDBITS = 32;
        [Managed] public const int SOL_SOCKET = 0xFFFF;
        [Managed] public const int INET_ADDRSTRLEN = 16;
        [Managed] public const int INET6_ADDRSTRLEN = 46;

        #region Managed Methods
        #region fd_set Methods

        /// <summary>
        /// The public fd_set helpers only forward to the private bodies below. Those bodies are
        /// empty here, so the runtime supplies the bit handling.
        /// </summary>
        [Managed]
        public static void FD_SET(int fd, ref fd_set fdset)
        {
            _fd_set(fd, ref fdset);
        }

        private static void _fd_set(int fd, ref fd_set fdset)
        {
        }

        [Managed]
        public static void FD_CLR(int fd, ref fd_set fdset)
        {
            _fd_clr(fd, ref fdset);
        }

        private static void _fd_clr(int fd, ref fd_set fdset)
        {
        }
        [Managed]
        public static bool FD_ISSET(int fd, ref fd_set fdset)
        {
            return _fd_isset(fd, ref fdset);
        }

        private static bool _fd_isset(int fd, ref fd_set fdset)
        {
            // The body as shown reports every descriptor as not set until the runtime replaces it.
            return false;
        }

        [Managed]
        public static void FD_ZERO(ref fd_set fdset)
        {
            _fd_zero(ref fdset);
        }

        private static void _fd_zero(ref fd_set fdset)
        {
        }

        #endregion

        /// <summary>
        /// The string is copied into an IecString80 and passed to the IecString80 overload. Input
        /// longer than that fixed buffer cannot be carried whole.
        /// </summary>
        [Managed]
        public static uint inet_addr(string cp)
        {
            var IecString_80_cp = new IecString80();
            IecString_80_cp.s.Init(cp);
            return inet_addr(IecString_80_cp);
        }
        /// <summary>
        /// The text is wrapped in an IecString80 in the same way. dst must point to memory large
        /// enough for the address family given by af.
        /// </summary>
        [Managed]
        public static unsafe int inet_pton(int af, string src, void* dst)
        {
            var IecString_80_src = new IecString80();
            IecString_80_src.s.Init(src);
            return inet_pton(af, IecString_80_src, dst);
        }
        /// <summary>
        /// hostname and servname are each copied into their own IecString80 before the call. hints
        /// is passed by value, and res is handed through unchanged as a raw pointer.
        /// </summary>
        [Managed]
        public static unsafe int getaddrinfo(string hostname, string servname,
            addrinfo hints, void* res)
        {
            var IecString_80_hostname = new IecString80();
            var IecString_80_servname = new IecString80();
            IecString_80_hostname.s.Init(hostname);
            IecString_80_servname.s.Init(servname);
            return getaddrinfo(IecString_80_hostname, IecString_80_servname, hints,
                res);
        }

        #endregion

        /// <summary>
        /// Every call in this region is a placeholder body returning 0 or null. The [Native] class
        /// is bound to the runtime implementation, so these values are not real results.
        /// </summary>
        public static int _alloc_sa_strage(ref sockaddr_storage addr)
        {
            return 0;
        }

        public static void _free_sa_strage(ref sockaddr_storage addr)
        {
        }

        #region Close to BSD
        public static int accept(int s, ref sockaddr addr, ref uint addrlen)
        {
            return 0;
        }

        public static int bind(int s, ref sockaddr name, uint namelen)
        {
            return 0;
        }

        public static int connect(int s, ref sockaddr name, uint namelen)
        {
            return 0;
        }

        public static int getpeername(int s, ref sockaddr name, ref uint namelen)
        {
            return 0;
        }

        public static int getsockname(int s, ref sockaddr name, ref uint namelen)
        {
            return 0;
        }

        public static unsafe int getsockopt(int s, int level, int optname, void* optval,
            ref uint optlen)
        {
            return 0;
        }

        public static int listen(int s, int backlog)
        {
            return 0;
        }

        public static unsafe int recv(int s, void* buff, uint len, int flags)
        {
            return 0;
        }

        public static unsafe int recvfrom(int s, void* buff, uint len, int flags,
            ref sockaddr from, ref uint fromlen)
        {
            return 0;
        }

        /// <summary>
        /// All four pointers are raw. nfds is compared against descriptors held in fd_set, which
        /// holds at most FD_SETSIZE of them.
        /// </summary>
        public static unsafe int select(int nfds, fd_set* readfds, fd_set* writefds,
            fd_set* exceptfds, timeval* timeout)
        {
            return 0;
        }

        public static unsafe int send(int s, void* msg, uint len, int flags)
        {
            return 0;
        }

        public static unsafe int sendto(int s, void* msg, uint len, int flags,
            ref sockaddr to, uint tolen)
        {
            return 0;
        }

        public static unsafe int setsockopt(int s, int level, int opt, void* optval,
            uint optlen)
        {
            return 0;
        }

        public static int shutdown(int s, int how)
        {
            return 0;
        }

        public static int socket(int af, int type, int protocol)
        {
            return 0;
        }

        public static int fcntl(int fd, int cmd)
        {
            return 0;
        }

        public static int fcntl(int fd, int cmd, uint arg)
        {
            return 0;
        }

        public static uint htonl(uint hostlong)
        {
            return 0;
        }

        public static ushort htons(ushort hostshort)
        {
            return 0;
        }

        public static uint ntohl(uint netlong)
        {
            return 0;
        }

        public static ushort ntohs(ushort netshort)
        {
            return 0;
        }

        public static uint inet_addr(IecString80 cp)
        {
            return 0;
        }

        /// <summary>
        /// The return value is a raw byte pointer, not a managed string.
        /// </summary>
        public static unsafe byte* inet_ntoa(in_addr _in)
        {
            return null;
        }

        /// <summary>
        /// Unlike inet_ntoa, this variant writes into the caller's buffer, and size bounds that
        /// write.
        /// </summary>
        public static unsafe byte* inet_ntoa_r(in_addr _in, ref IecString80 buf, uint size)
        {
            return null;
        }

        public static unsafe byte* inet_ntop(int af, void* src, ref IecString80 dst,
            uint size)
        {
            return null;
        }

        public static unsafe int inet_pton(int af, IecString80 src, void* dst)
        {
            return 0;
        }

        public static unsafe int getaddrinfo(IecString80 hostname,
            IecString80 servname, addrinfo hints,
            void* res)
        {
            return 0;
        }

        /// <summary>
        /// This takes a pointer to an addrinfo, while getaddrinfo delivers its result through a
        /// void* res.
        /// </summary>
        public static unsafe void freeaddrinfo(addrinfo* ai)
        {
        }

        /// <summary>
        /// hostlen and servlen state how much of each IecString80 buffer may be written.
        /// </summary>
        public static int getnameinfo(sockaddr sa, uint salen, ref IecString80 host,
            uint hostlen, ref IecString80 serv, uint servlen, int flags)
        {
            return 0;
        }

        public static void gai_strerror(int eai_no, ref IecString80 strerr)
        {
        }
        #endregion
    }
}
