/*
 * Declares C-compatible structs for the socket calls in Sock, each with Pack = 1 so fields sit
 * back to back with no padding. Fixed-size C arrays appear as numbered scalar fields, e.g.
 * sa_data_0 to sa_data_13 or __fds_bits_0 to __fds_bits_31. Callers fill these structs and pass
 * them to Sock by ref, by value or by pointer.
 */
using System.Iec61131Lib;
using System.Runtime.InteropServices;
using Eclr;

namespace RTC_SOCKLib
{
    /// <summary>
    /// in.h
    /// https://pubs.opengroup.org/onlinepubs/009695399/basedefs/netinet/in.h.html
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Native]
    public struct in_addr
    {
        /// <summary>
        /// Holds the address in network byte order, e.g. as returned by inet_addr or produced by
        /// htonl on a SOCK_INADDR value.
        /// </summary>
        public uint s_addr;
    }

    /// <summary>
    /// 2 + 14 bytes gives 16, the same size as sockaddr_in (1 + 1 + 2 + 4 + 8), so a sockaddr_in
    /// filled for IPv4 can be reinterpreted and passed where a sockaddr is expected.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Native]
    public struct sockaddr
    {
        public byte sa_len;
        public byte sa_family;
        public sbyte sa_data_0;
        public sbyte sa_data_1;
        public sbyte sa_data_2;
        public sbyte sa_data_3;
        public sbyte sa_data_4;
        public sbyte sa_data_5;
        public sbyte sa_data_6;
        public sbyte sa_data_7;
        public sbyte sa_data_8;
        public sbyte sa_data_9;
        public sbyte sa_data_10;
        public sbyte sa_data_11;
        public sbyte sa_data_12;
        public sbyte sa_data_13;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Native]
    public struct sockaddr_in
    {
        public byte sin_len;
        public byte sin_family;
        /// <summary>
        /// Network byte order: set it with htons and read it with ntohs.
        /// </summary>
        public ushort sin_port;
        public in_addr sin_addr;
        public sbyte sin_zero_0;
        public sbyte sin_zero_1;
        public sbyte sin_zero_2;
        public sbyte sin_zero_3;
        public sbyte sin_zero_4;
        public sbyte sin_zero_5;
        public sbyte sin_zero_6;
        public sbyte sin_zero_7;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Native]
    public struct fd_set
    {
        /// <summary>
        /// 32 words of 32 bits, 128 bytes in all. Change them through FD_SET, FD_CLR and FD_ZERO,
        /// and test them with FD_ISSET, rather than by hand.
        /// </summary>
        public uint __fds_bits_0;
        public uint __fds_bits_1;
        public uint __fds_bits_2;
        public uint __fds_bits_3;
        public uint __fds_bits_4;
        public uint __fds_bits_5;
        public uint __fds_bits_6;
        public uint __fds_bits_7;
        public uint __fds_bits_8;
        public uint __fds_bits_9;
        public uint __fds_bits_10;
        public uint __fds_bits_11;
        public uint __fds_bits_12;
        public uint __fds_bits_13;
        public uint __fds_bits_14;
        public uint __fds_bits_15;
        public uint __fds_bits_16;
        public uint __fds_bits_17;
        public uint __fds_bits_18;
        public uint __fds_bits_19;
        public uint __fds_bits_20;
        public uint __fds_bits_21;
        public uint __fds_bits_22;
        public uint __fds_bits_23;
        public uint __fds_bits_24;
        public uint __fds_bits_25;
        public uint __fds_bits_26;
        public uint __fds_bits_27;
        public uint __fds_bits_28;
        public uint __fds_bits_29;
        public uint __fds_bits_30;
        public uint __fds_bits_31;
    }

    /// <summary>
    /// Structure used by kernel to store most addresses.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Native]
    public struct sockaddr_storage
    {
        public byte ss_len;
        public byte ss_family;
        public sbyte __ss_pad1_0;
        public sbyte __ss_pad1_1;
        public sbyte __ss_pad1_2;
        public sbyte __ss_pad1_3;
        public sbyte __ss_pad1_4;
        public sbyte __ss_pad1_5;
        public long __ss_align;
        public unsafe sbyte* __ss_pad2;
    }



    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Native]
    public struct addrinfo
    {
        public int ai_flags; // AI_PASSIVE, AI_CANONNAME, AI_V4MAPPED
        public int ai_family; // PF_xxx
        public int ai_socktype; // SOCK_xxx
        public int ai_protocol; // 0 or IPPROTO_xxx for IPv4 and IPv6
        /// <summary>
        /// Pass ai_addrlen together with ai_addr as namelen to connect or bind.
        /// </summary>
        public uint ai_addrlen; // length of ai_addr
        public unsafe sbyte* ai_canonname; // canonical name for hostname
        public unsafe sockaddr* ai_addr; // binary address
        /// <summary>
        /// ai_next is typed void*, so walking the result list casts each value to addrinfo* and
        /// stops at null. The list's head is what freeaddrinfo takes.
        /// </summary>
        public unsafe void* ai_next; // next structure in linked list
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Native]
    public struct timeval
    {
        /// <summary>
        /// For select, 1.5 seconds is tv_sec = 1 and tv_usec = 500000; under POSIX, both zero makes
        /// select return at once.
        /// </summary>
        public int tv_sec;
        public int tv_usec;
    }

}
