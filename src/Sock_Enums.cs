namespace RTC_SOCKLib
{
    /// <summary>
    /// Types
    /// </summary>
    public enum SOCK_TYPES : int
    {
        SOCK_STREAM = 1, SOCK_DGRAM = 2, SOCK_RAW = 3, SOCK_RDM = 4,
        SOCK_SEQPACKET = 5
    }

    /// <summary>
    /// Option flags per-socket.
    /// </summary>
    public enum SOCK_OPTFLG : int
    {
        SO_DEBUG = 1,// turn on debugging info recording
        /// <summary>
        /// The values from SO_DEBUG through SO_BINTIME are single bits, each 1 shifted left by n.
        /// The values from SO_SNDBUF up are plain option numbers in the 0x1000 range and must not
        /// be OR-ed together.
        /// </summary>
        SO_ACCEPTCONN = 1 << 1,// socket has had listen()
        SO_REUSEADDR = 1 << 2,// allow local address reuse
        SO_KEEPALIVE = 1 << 3,// keep connections alive
        SO_DONTROUTE = 1 << 4,// just use interface addresses
        SO_BROADCAST = 1 << 5,// permit sending of broadcast msgs
        SO_USELOOPBACK = 1 << 6,// bypass hardware when possible
        SO_LINGER = 1 << 7,// linger on close if data present
        SO_OOBINLINE = 1 << 8,// leave received OOB data in line
        SO_REUSEPORT = 1 << 9,// allow local address & port reuse
        SO_TIMESTAMP = 1 << 10,// timestamp received dgram traffic
        SO_NOSIGPIPE = 1 << 11,// no SIGPIPE from EPIPE
        SO_ACCEPTFILTER = 1 << 12,// there is an accept filter
        SO_BINTIME = 1 << 13,// timestamp received dgram traffic
        SO_SNDBUF = 0x1001,// send buffer size
        SO_RCVBUF = 0x1002,// receive buffer size
        SO_SNDLOWAT = 0x1003,// send low-water mark
        SO_RCVLOWAT = 0x1004,// receive low-water mark
        SO_SNDTIMEO = 0x1005,// send timeout
        SO_RCVTIMEO = 0x1006,// receive timeout
        SO_ERROR = 0x1007,// get error status and clear
        SO_TYPE = 0x1008,// get socket type
        SO_LABEL = 0x1009,// socket's MAC label
        /// <summary>
        /// After 0x1009 the numbering continues at 0x1010, so these entries are hexadecimal values
        /// that skip 0x100A through 0x100F.
        /// </summary>
        SO_PEERLABEL = 0x1010,// socket's peer's MAC label
        SO_LISTENQLIMIT = 0x1011,// socket's backlog limit
        SO_LISTENQLEN = 0x1012,// socket's complete queue length
        SO_LISTENINCQLEN = 0x1013// socket's incomplete queue length
    }

    /// <summary>
    /// Protocol families.
    /// </summary>
    public enum SOCK_PF : int
    {
        /// <summary>
        /// PF_UNIX and PF_OSI are aliases, so two names share each of those values.
        /// </summary>
        PF_UNSPEC = 0, PF_LOCAL = 1, PF_UNIX = PF_LOCAL,
        PF_INET = 2, PF_IMPLINK = 3, PF_PUP = 4,
        PF_CHAOS = 5, PF_NETBIOS = 6, PF_ISO = 7,
        PF_OSI = PF_ISO, PF_ECMA = 8,
        PF_DATAKIT = 9,
        PF_CCITT = 10, PF_SNA = 11, PF_DECnet = 12,
        PF_DLI = 13, PF_LAT = 14, PF_HYLINK = 15,
        PF_APPLETALK = 16,
        PF_ROUTE = 17, PF_LINK = 18, PF_XTP = 19,
        PF_COIP = 20, PF_CNT = 21, PF_SIP = 24,
        /// <summary>
        /// These three entries appear out of numeric order, but each value matches its AF_
        /// counterpart.
        /// </summary>
        PF_IPX = 23, // same as AF_IPX
        PF_RTIP = 22, // same as AF_RTIP
        PF_PIP = 25, // same as AF_PIP
        PF_ISDN = 26, PF_KEY = 27, PF_INET6 = 28,
        PF_NATM = 29, PF_ATM = 30, PF_NETGRAPH = 32,
        PF_SLOW = 33, PF_SCLUSTER = 34, PF_ARP = 35,
        /// <summary>
        /// PF_MAX is 38, which equals AF_MAX. No PF_ name is defined for 31 or 37.
        /// </summary>
        PF_BLUETOOTH = 36, PF_MAX = 38,
    }

    /// <summary>
    /// Level number for (get/set)sockopt() to apply to protocol:
    ///  IPPROTO_IP, IPPROTO_IPV6, ...
    /// </summary>
    public enum SOCK_IPPROTO : int
    {
        /// <summary>
        /// Only four protocol numbers are listed here. IPPROTO_IP also serves as the level for the
        /// SOCK_IP options.
        /// </summary>
        IPPROTO_IP = 0,
        IPPROTO_ICMP = 1,
        IPPROTO_TCP = 6,
        IPPROTO_UDP = 17,
    }

    /// <summary>
    /// Options for (get/set)sockopt() at level IPPROTO_IP.
    /// By standard, it's in the netinet/in.h header.
    /// </summary>
    public enum SOCK_IP : int
    {
        IP_OPTIONS = 1,
        IP_HDRINCL = 2,
        IP_TOS = 3,
        IP_TTL = 4,
        IP_RECVOPTS = 5,
        IP_RECVRETOPTS = 6,
        IP_RECVDSTADDR = 7,
        /// <summary>
        /// IP_SENDSRCADDR shares its value with IP_RECVDSTADDR, so the two are indistinguishable at
        /// run time.
        /// </summary>
        IP_SENDSRCADDR = IP_RECVDSTADDR,
        IP_RETOPTS = 8,
        IP_MULTICAST_IF = 9,
        IP_MULTICAST_TTL = 10,
        IP_MULTICAST_LOOP = 11,
        IP_ADD_MEMBERSHIP = 12,
        IP_DROP_MEMBERSHIP = 13,
        IP_MULTICAST_VIF = 14,
        IP_RSVP_ON = 15,
        IP_RSVP_OFF = 16,
        IP_RSVP_VIF_ON = 17,
        IP_RSVP_VIF_OFF = 18,
        IP_PORTRANGE = 19,
        IP_RECVIF = 20,
        IP_IPSEC_POLICY = 21,
        IP_FAITH = 22,
        IP_ONESBCAST = 23,
        IP_FW_TABLE_ADD = 40,
        IP_FW_TABLE_DEL = 41,
        IP_FW_TABLE_FLUSH = 42,
        IP_FW_TABLE_GETSIZE = 43,
        IP_FW_TABLE_LIST = 44,
        IP_FW_ADD = 50,
        IP_FW_DEL = 51,
        IP_FW_FLUSH = 52,
        IP_FW_ZERO = 53,
        IP_FW_GET = 54,
        IP_FW_RESETLOG = 55,
        IP_FW_NAT_CFG = 56,
        IP_FW_NAT_DEL = 57,
        IP_FW_NAT_GET_CONFIG = 58,
        IP_FW_NAT_GET_LOG = 59,
        IP_DUMMYNET_CONFIGURE = 60,
        IP_DUMMYNET_DEL = 61,
        IP_DUMMYNET_FLUSH = 62,
        /// <summary>
        /// Value 63 is not assigned in this list.
        /// </summary>
        IP_DUMMYNET_GET = 64,
        IP_RECVTTL = 65,
        IP_MINTTL = 66,
        IP_DONTFRAG = 67,
        IP_ADD_SOURCE_MEMBERSHIP = 70,
        IP_DROP_SOURCE_MEMBERSHIP = 71,
        IP_BLOCK_SOURCE = 72,
        IP_UNBLOCK_SOURCE = 73,
        IP_MSFILTER = 74,
        MCAST_JOIN_GROUP = 80,
        MCAST_LEAVE_GROUP = 81,
        MCAST_JOIN_SOURCE_GROUP = 82,
        MCAST_LEAVE_SOURCE_GROUP = 83,
        MCAST_BLOCK_SOURCE = 84,
        MCAST_UNBLOCK_SOURCE = 85
    }
    /// <summary>
    /// Message flags for send(), recv() and related calls.
    /// Defined in sys/socket.h.
    /// A 4.3BSD/AT&T UNIX Standard
    /// </summary>
    public enum SOCK_MSG : int
    {
        MSG_OOB = 0x1,                 // process out-of-band data
        MSG_PEEK = 0x2,                 // peek at incoming message
        MSG_DONTROUTE = 0x4,                 // send without using routing tables
        MSG_EOR = 0x8,                 // data completes record
        MSG_TRUNC = 0x10,                // data discarded before delivery
        MSG_CTRUNC = 0x20,                // control data lost before delivery
        MSG_WAITALL = 0x40,                // wait for full request or error
        /// <summary>
        /// MSG_NOTIFICATION is placed among the small flags but has the value 0x2000. The list is
        /// not in ascending order.
        /// </summary>
        MSG_NOTIFICATION = 0x2000,            // SCTP notification
        MSG_DONTWAIT = 0x80,                // this message should be nonblocking
        MSG_EOF = 0x100,               // Sender has closed the connection
        /// <summary>
        /// MSG_NBIO and MSG_DONTWAIT are separate bits, 0x4000 and 0x80, so each one has to be set
        /// on its own.
        /// </summary>
        MSG_NBIO = 0x4000,              //UNI/BSD Style Non Blocking I/O Option.It is to be merged with the MSG_DONTWAIT flag
        MSG_COMPAT = 0x8000,        //send old format message
        MSG_NOSIGNAL = 0x20000        //Do not generate SIGPIPE
    }

    /// <summary>
    /// Address families.
    /// </summary>
    public enum SOCK_AF : int
    {
        AF_UNSPEC = 0, AF_LOCAL = 1, AF_UNIX = AF_LOCAL,
        AF_INET = 2, AF_IMPLINK = 3, AF_PUP = 4,
        AF_CHAOS = 5, AF_NETBIOS = 6, AF_ISO = 7,
        AF_OSI = AF_ISO, AF_ECMA = 8,
        AF_DATAKIT = 9,
        AF_CCITT = 10, AF_SNA = 11, AF_DECnet = 12,
        AF_DLI = 13, AF_LAT = 14, AF_HYLINK = 15,
        AF_APPLETALK = 16,
        /// <summary>
        /// The pseudo_AF_ entries fill the numbers that PF_XTP, PF_RTIP, PF_PIP and PF_KEY use in
        /// the protocol-family list.
        /// </summary>
        AF_ROUTE = 17, AF_LINK = 18, pseudo_AF_XTP = 19,
        AF_COIP = 20, AF_CNT = 21, pseudo_AF_RTIP = 22,
        AF_IPX = 23, AF_SIP = 24, pseudo_AF_PIP = 25,
        /// <summary>
        /// AF_E164 is an alias of AF_ISDN and has the value 26.
        /// </summary>
        AF_ISDN = 26, AF_E164 = AF_ISDN, pseudo_AF_KEY = 27,
        AF_INET6 = 28, AF_NATM = 29, AF_ATM = 30,
        /// <summary>
        /// Value 31 has no PF_ counterpart.
        /// </summary>
        pseudo_AF_HDRCMPLT = 31,
        AF_NETGRAPH = 32,
        AF_SLOW = 33,
        AF_SCLUSTER = 34,
        AF_ARP = 35,
        AF_BLUETOOTH = 36,
        AF_IEEE80211 = 37,
        AF_MAX = 38,
        /// <summary>
        /// AF_VENDOR00 is 39, which is above AF_MAX. A range check written as value &lt; AF_MAX
        /// rejects it.
        /// </summary>
        AF_VENDOR00 = 39
    }
    /// <summary>
    /// Commands to fcntl()
    /// </summary>
    public enum SOCK_FCNTLCMD : int
    {
        /// <summary>
        /// F_GETFL and F_SETFL go to fcntl as the cmd argument. The one-argument overload is used
        /// to read flags, and the overload with arg is used to write them.
        /// </summary>
        F_GETFL = 3,
        F_SETFL = 4,
    }

    /// <summary>
    /// Flags to fcntl()
    /// </summary>
    public enum SOCK_FCNTLARG : int
    {
        /// <summary>
        /// To switch to non-blocking mode, read the current flags with F_GETFL, OR in 0x0004, then
        /// write them back with F_SETFL, so the other flags are kept.
        /// </summary>
        O_NONBLOCK = 0x0004,
    }

    /// <summary>
    /// Constants for socket shutdown().
    /// </summary>
    public enum SOCK_SHUT : int
    {
        SHUT_RD = 0,   // shut down the reading side
        SHUT_WR = 1,   // shut down the writing side
        SHUT_RDWR = 2
    }
    /// <summary>
    /// All Socket Address ANY value definition
    /// Defined in netinet/in.h.
    /// A 4.3BSD/AT&T UNIX Standard
    /// </summary>
    public enum SOCK_INADDR : uint
    {
        /// <summary>
        /// INADDR_ANY is zero, so its byte order makes no difference. INADDR_BROADCAST has all bits
        /// set, so it also reads the same after htonl.
        /// </summary>
        INADDR_ANY = 0x00000000,
        INADDR_BROADCAST = 0xffffffff
    }
    /// <summary>
    /// Ref.getaddrinfo() Args
    /// </summary>
    public enum SOCK_AI : int
    {
        AI_PASSIVE = 0x0001,        /* get address to use bind() */
        AI_CANONNAME = 0x0002,        /* fill ai_canonname */
        AI_NUMERICHOST = 0x0004,        /* prevent name resolution */
        AI_NUMERICSERV = 0x0008,        /* prevent service name resolution */
        /// <summary>
        /// These flags start at 0x0100, which leaves room below them for the four low request bits.
        /// </summary>
        AI_ALL = 0x0100,         /* IPv6 and IPv4-mapped (with AI_V4MAPPED) */
        AI_V4MAPPED_CFG = 0x0200,         /* accept IPv4-mapped if kernel supports */
        AI_ADDRCONFIG = 0x0400,         /* only if any address is assigned */
        AI_V4MAPPED = 0x0800,         /* accept IPv4-mapped IPv6 address */

        /* special recommended flags for getipnodebyname */
        AI_DEFAULT = (AI_V4MAPPED_CFG | AI_ADDRCONFIG),
        /* valid flags for addrinfo (not a standard def, apps should not use it) */
        AI_MASK = (AI_PASSIVE | AI_CANONNAME | AI_NUMERICHOST |
                      AI_NUMERICSERV | AI_ADDRCONFIG)
    };
    /*
     * Error return codes from getaddrinfo().
     */
    public enum SOCK_EAI : int
    {
        EAI_AGAIN = 2, //temporary failure in name resolution
        EAI_BADFLAGS = 3,  //invalid value for ai_flags
        EAI_FAIL = 4, //non-recoverable failure in name resolution
        EAI_FAMILY = 5,//ai_family not supported
        EAI_MEMORY = 6,//memory allocation failure
        EAI_NONAME = 8,//hostname or servname not provided, or not known
        EAI_SERVICE = 9,//servname not supported for ai_socktype
        EAI_SOCKTYPE = 10, //ai_socktype not supported
        EAI_SYSTEM = 11,//system error returned in errno
        EAI_BADHINTS = 12,    //invalid value for hints
        EAI_PROTOCOL = 13, //resolved protocol is unknown
        EAI_OVERFLOW = 14, // argument buffer overflow
        EAI_MAX = 15
    };
    /*
     * Sizes and flags for getnameinfo()
     */
    public enum SOCK_NI : int
    {
        /// <summary>
        /// NI_MAXHOST and NI_MAXSERV are buffer sizes, not flags, and must not be OR-ed into the
        /// flags argument.
        /// </summary>
        NI_MAXHOST = 1025, // Max size of a fully-qualified domain name.
        NI_MAXSERV = 32,   // Max size of a service name.
        /// <summary>
        /// The NI_ bits run from 0x01 to 0x10. They never overlap NI_MAXSERV (32) only because the
        /// size and the flags go to different parameters.
        /// </summary>
        NI_NOFQDN = 0x00000001, // If set, return only the hostname part of the FQDN for local hosts.
        NI_NUMERICHOST = 0x00000002, // If set, return the network address of the node (if possible) instead of its name.
        NI_NAMEREQD = 0x00000004, // If set, a fully-qualified domain name is required for this address.
        NI_NUMERICSERV = 0x00000008, // If set, service name (if it exists) is returned instead of its equivalent port number.
        NI_DGRAM = 0x00000010 // If set, use datagram instead of stream when getting the service name, to get correct port number.
    }
}
