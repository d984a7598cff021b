/*
 * Checks Sock's fd_set bit layout, its byte-order helpers, and its text-to-binary address
 * conversions for IPv4 and IPv6, including the failure results.
 */
using System.Iec61131Lib;
using System.Runtime.InteropServices;
using RTC_SOCKLib;
using Xunit;

namespace RTC_SOCKLib.Tests
{
    public unsafe class AddressTests
    {
        [Fact]
        public void FdSetSetsWordFdDiv32BitFdMod32()
        {
            var set = new fd_set();
            // Descriptor 70 falls in word 70 / 32 = 2 at bit 70 % 32 = 6, hence 1 << 6 in
            // __fds_bits_2.
            Sock.FD_SET(70, ref set);
            Assert.Equal(1u << 6, set.__fds_bits_2);
            Assert.True(Sock.FD_ISSET(70, ref set));
            Assert.False(Sock.FD_ISSET(71, ref set));
            Sock.FD_SET(3, ref set);
            // Descriptor 3 lives in word 0, so clearing 70 empties word 2 while 3 stays set.
            Sock.FD_CLR(70, ref set);
            Assert.Equal(0u, set.__fds_bits_2);
            Assert.True(Sock.FD_ISSET(3, ref set));
            Sock.FD_ZERO(ref set);
            Assert.False(Sock.FD_ISSET(3, ref set));
        }

        [Fact]
        public void ByteOrderIsBigEndian()
        {
            // These expected swaps hold on a little-endian host.
            Assert.Equal((ushort)0x3412, Sock.htons(0x1234));
            Assert.Equal(0x78563412u, Sock.htonl(0x12345678));
            Assert.Equal((ushort)0x1234, Sock.ntohs(0x3412));
            Assert.Equal(0x12345678u, Sock.ntohl(0x78563412));
        }

        [Fact]
        public void AddressTextConvertsBothWays()
        {
            Assert.Equal(Sock.htonl(0x7F000001), Sock.inet_addr("127.0.0.1"));
            Assert.Equal(0xFFFFFFFFu, Sock.inet_addr("no address"));

            byte* address = stackalloc byte[16];
            Assert.Equal(1, Sock.inet_pton((int)SOCK_AF.AF_INET6, "::1", address));
            Assert.Equal(1, address[15]);
            var text = new IecString80();
            Assert.True(Sock.inet_ntop((int)SOCK_AF.AF_INET6, address, ref text, Sock.INET6_ADDRSTRLEN) != null);
            Assert.Equal("::1", text.ToString());

            // Malformed text gives 0, and an unsupported family value gives -1.
            Assert.Equal(0, Sock.inet_pton((int)SOCK_AF.AF_INET, "1.2.3", address));
            Assert.Equal(-1, Sock.inet_pton(10, "::1", address));

            var loopback = new in_addr { s_addr = Sock.inet_addr("127.0.0.1") };
            Assert.Equal("127.0.0.1", Marshal.PtrToStringAnsi((nint)Sock.inet_ntoa(loopback)));
            Assert.True(Sock.inet_ntoa_r(loopback, ref text, Sock.INET_ADDRSTRLEN) != null);
            Assert.Equal("127.0.0.1", text.ToString());
            Assert.True(Sock.inet_ntoa_r(loopback, ref text, 9) == null);
        }
    }
}
