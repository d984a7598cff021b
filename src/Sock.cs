/*
 * Exposes BSD-style socket calls as static methods of Sock, each of which hands its arguments
 * unchanged to the matching SockRuntime method and returns its result. The [Managed] overloads
 * that take .NET strings first copy each string into a new IecString80 with s.Init, then call the
 * IecString80 overload, so both paths end in the same runtime call. The fd_set helpers add one
 * more hop through a private method. The class keeps no state of its own; any required call order,
 * such as releasing a getaddrinfo result, comes from the POSIX calls themselves.
 */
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
        /// FD_SETSIZE / NFDBITS = 1024 / 32 = 32, the number of uint words __fds_bits_0 through
        /// __fds_bits_31 in fd_set, so that struct holds exactly FD_SETSIZE bits.
        /// </summary>
        [Managed] public const uint FD_SETSIZE = 1024;
        [Managed] public const uint NFDBITS = 32;
        /// <summary>
        /// Level argument for getsockopt and setsockopt when the option comes from SOCK_OPTFLG
        /// rather than from a protocol level such as SOCK_IPPROTO.
        /// </summary>
        [Managed] public const int SOL_SOCKET = 0xFFFF;
        [Managed] public const int INET_ADDRSTRLEN = 16;
        [Managed] public const int INET6_ADDRSTRLEN = 46;

        #region Managed Methods
        #region fd_set Methods

        /// <summary>
        /// The public fd_set helpers only forward to the private bodies below, which hand on to the
        /// runtime.
        /// </summary>
        [Managed]
        public static void FD_SET(int fd, ref fd_set fdset)
        {
            // fdset stays a ref through both hops, so the runtime changes the caller's variable;
            // passing the struct by value would change only a copy.
            _fd_set(fd, ref fdset);
        }

        private static void _fd_set(int fd, ref fd_set fdset)
        {
            SockRuntime._fd_set(fd, ref fdset);
        }

        [Managed]
        public static void FD_CLR(int fd, ref fd_set fdset)
        {
            _fd_clr(fd, ref fdset);
        }

        private static void _fd_clr(int fd, ref fd_set fdset)
        {
            SockRuntime._fd_clr(fd, ref fdset);
        }
        [Managed]
        public static bool FD_ISSET(int fd, ref fd_set fdset)
        {
            return _fd_isset(fd, ref fdset);
        }

        private static bool _fd_isset(int fd, ref fd_set fdset)
        {
            return SockRuntime._fd_isset(fd, ref fdset);
        }

        /// <summary>
        /// Select rewrites the sets it is given, so a set reused across calls is cleared with
        /// FD_ZERO and refilled with FD_SET each time.
        /// </summary>
        [Managed]
        public static void FD_ZERO(ref fd_set fdset)
        {
            _fd_zero(ref fdset);
        }

        private static void _fd_zero(ref fd_set fdset)
        {
            SockRuntime._fd_zero(ref fdset);
        }

        #endregion

        [Managed]
        public static uint inet_addr(string cp)
        {
            // The argument's static type is IecString80, so overload resolution picks the
            // IecString80 inet_addr below rather than calling this method again.
            var IecString80_cp = new IecString80();
            IecString80_cp.s.Init(cp);
            return inet_addr(IecString80_cp);
        }
        [Managed]
        public static unsafe int inet_pton(int af, string src, void* dst)
        {
            var IecString80_src = new IecString80();
            IecString80_src.s.Init(src);
            return inet_pton(af, IecString80_src, dst);
        }
        [Managed]
        public static unsafe int getaddrinfo(string hostname, string servname,
            addrinfo hints, void* res)
        {
            var IecString80_hostname = new IecString80();
            var IecString80_servname = new IecString80();
            IecString80_hostname.s.Init(hostname);
            IecString80_servname.s.Init(servname);
            // hints goes by value; res is a raw pointer through which the runtime reports the
            // result list, which under POSIX is later released with freeaddrinfo.
            return getaddrinfo(IecString80_hostname, IecString80_servname, hints,
                res);
        }

        #endregion

        /// <summary>
        /// Every call in this region hands on to the runtime.
        /// </summary>
        public static int _alloc_sa_strage(ref sockaddr_storage addr)
        {
            return SockRuntime._alloc_sa_strage(ref addr);
        }

        public static void _free_sa_strage(ref sockaddr_storage addr)
        {
            SockRuntime._free_sa_strage(ref addr);
        }

        #region Close to BSD
        public static int accept(int s, ref sockaddr addr, ref uint addrlen)
        {
            // addrlen is both input and output: under POSIX it holds the size of addr on entry and
            // the size actually written on return.
            return SockRuntime.accept(s, ref addr, ref addrlen);
        }

        public static int bind(int s, ref sockaddr name, uint namelen)
        {
            return SockRuntime.bind(s, ref name, namelen);
        }

        public static int connect(int s, ref sockaddr name, uint namelen)
        {
            return SockRuntime.connect(s, ref name, namelen);
        }

        public static int getpeername(int s, ref sockaddr name, ref uint namelen)
        {
            return SockRuntime.getpeername(s, ref name, ref namelen);
        }

        public static int getsockname(int s, ref sockaddr name, ref uint namelen)
        {
            return SockRuntime.getsockname(s, ref name, ref namelen);
        }

        public static unsafe int getsockopt(int s, int level, int optname, void* optval,
            ref uint optlen)
        {
            return SockRuntime.getsockopt(s, level, optname, optval, ref optlen);
        }

        public static int listen(int s, int backlog)
        {
            return SockRuntime.listen(s, backlog);
        }

        public static unsafe int recv(int s, void* buff, uint len, int flags)
        {
            return SockRuntime.recv(s, buff, len, flags);
        }

        public static unsafe int recvfrom(int s, void* buff, uint len, int flags,
            ref sockaddr from, ref uint fromlen)
        {
            return SockRuntime.recvfrom(s, buff, len, flags, ref from, ref fromlen);
        }

        public static unsafe int select(int nfds, fd_set* readfds, fd_set* writefds,
            fd_set* exceptfds, timeval* timeout)
        {
            // Pointers rather than ref let a caller pass null for a set it does not need, or for
            // timeout, which under POSIX makes select wait with no limit. nfds is the highest
            // descriptor plus one, e.g. 8 when watching descriptor 7.
            return SockRuntime.select(nfds, readfds, writefds, exceptfds, timeout);
        }

        public static unsafe int send(int s, void* msg, uint len, int flags)
        {
            return SockRuntime.send(s, msg, len, flags);
        }

        public static unsafe int sendto(int s, void* msg, uint len, int flags,
            ref sockaddr to, uint tolen)
        {
            return SockRuntime.sendto(s, msg, len, flags, ref to, tolen);
        }

        public static unsafe int setsockopt(int s, int level, int opt, void* optval,
            uint optlen)
        {
            return SockRuntime.setsockopt(s, level, opt, optval, optlen);
        }

        public static int shutdown(int s, int how)
        {
            return SockRuntime.shutdown(s, how);
        }

        public static int socket(int af, int type, int protocol)
        {
            return SockRuntime.socket(af, type, protocol);
        }

        public static int fcntl(int fd, int cmd)
        {
            return SockRuntime.fcntl(fd, cmd);
        }

        public static int fcntl(int fd, int cmd, uint arg)
        {
            // Non-blocking setup uses both overloads: flags = fcntl(s, 3) (F_GETFL), then fcntl(s,
            // 4, flags | 0x0004) (F_SETFL with O_NONBLOCK), which keeps the other flags.
            return SockRuntime.fcntl(fd, cmd, arg);
        }

        public static uint htonl(uint hostlong)
        {
            return SockRuntime.htonl(hostlong);
        }

        public static ushort htons(ushort hostshort)
        {
            // On a little-endian host htons(80), that is 0x0050, returns 0x5000; on a big-endian
            // host the value comes back unchanged. Use it for sin_port.
            return SockRuntime.htons(hostshort);
        }

        public static uint ntohl(uint netlong)
        {
            return SockRuntime.ntohl(netlong);
        }

        public static ushort ntohs(ushort netshort)
        {
            return SockRuntime.ntohs(netshort);
        }

        public static uint inet_addr(IecString80 cp)
        {
            return SockRuntime.inet_addr(cp);
        }

        public static unsafe byte* inet_ntoa(in_addr _in)
        {
            // Under POSIX the buffer inet_ntoa points to may be overwritten by the next call.
            // inet_ntoa_r and inet_ntop instead write into the caller's IecString80, with size as
            // its capacity.
            return SockRuntime.inet_ntoa(_in);
        }

        public static unsafe byte* inet_ntoa_r(in_addr _in, ref IecString80 buf, uint size)
        {
            return SockRuntime.inet_ntoa_r(_in, ref buf, size);
        }

        public static unsafe byte* inet_ntop(int af, void* src, ref IecString80 dst,
            uint size)
        {
            return SockRuntime.inet_ntop(af, src, ref dst, size);
        }

        public static unsafe int inet_pton(int af, IecString80 src, void* dst)
        {
            // Under POSIX this returns 1 when src parses, 0 when src is not a valid address for
            // af, and -1 when af is not supported.
            return SockRuntime.inet_pton(af, src, dst);
        }

        public static unsafe int getaddrinfo(IecString80 hostname,
            IecString80 servname, addrinfo hints,
            void* res)
        {
            return SockRuntime.getaddrinfo(hostname, servname, hints, res);
        }

        public static unsafe void freeaddrinfo(addrinfo* ai)
        {
            SockRuntime.freeaddrinfo(ai);
        }

        public static int getnameinfo(sockaddr sa, uint salen, ref IecString80 host,
            uint hostlen, ref IecString80 serv, uint servlen, int flags)
        {
            // hostlen and servlen give the capacity of host and serv. SOCK_NI holds NI_MAXHOST and
            // NI_MAXSERV as upper sizes and the values for flags.
            return SockRuntime.getnameinfo(sa, salen, ref host, hostlen, ref serv, servlen, flags);
        }

        public static void gai_strerror(int eai_no, ref IecString80 strerr)
        {
            SockRuntime.gai_strerror(eai_no, ref strerr);
        }
        #endregion
    }
}
