/*
 * Checks Sock's resolver calls. getaddrinfo must fill entries carrying an sa_len byte and a
 * network-order port, and must report failures with SOCK_EAI codes. getnameinfo must give numeric
 * text, and the sockaddr_storage tail must be allocated zeroed and then freed.
 */
using System;
using System.Iec61131Lib;
using System.Runtime.InteropServices;
using RTC_SOCKLib;
using Xunit;

namespace RTC_SOCKLib.Tests
{
    public unsafe class ResolverTests
    {
        const int AF_INET = (int)SOCK_AF.AF_INET;
        const int SOCK_STREAM = (int)SOCK_TYPES.SOCK_STREAM;

        [Fact]
        public void GetaddrinfoGivesTheRtcLayout()
        {
            var hints = new addrinfo { ai_flags = (int)SOCK_AI.AI_NUMERICHOST };
            addrinfo* list = null;
            Assert.Equal(0, Sock.getaddrinfo("127.0.0.1", "80", hints, &list));
            Assert.Equal(AF_INET, list->ai_family);
            Assert.Equal(16u, list->ai_addrlen);
            Assert.Equal(16, list->ai_addr->sa_len);
            Assert.Equal(AF_INET, list->ai_addr->sa_family);
            Assert.Equal(Sock.htons(80), ((sockaddr_in*)list->ai_addr)->sin_port);
            Sock.freeaddrinfo(list);

            hints = new addrinfo { ai_flags = (int)SOCK_AI.AI_CANONNAME, ai_socktype = SOCK_STREAM };
            Assert.Equal(0, Sock.getaddrinfo("localhost", null, hints, &list));
            Assert.Equal("localhost", Marshal.PtrToStringAnsi((nint)list->ai_canonname));
            // Walks the ai_next chain to its null end. Every entry must be a stream entry for
            // 127.0.0.1.
            for (var entry = list; entry != null; entry = (addrinfo*)entry->ai_next)
            {
                Assert.Equal(SOCK_STREAM, entry->ai_socktype);
                Assert.Equal(Sock.inet_addr("127.0.0.1"), ((sockaddr_in*)entry->ai_addr)->sin_addr.s_addr);
            }
            Sock.freeaddrinfo(list);
        }

        [Fact]
        public void GetaddrinfoErrorsAreTheRtcCodes()
        {
            addrinfo* list = null;
            var hints = new addrinfo { ai_flags = (int)SOCK_AI.AI_NUMERICHOST };
            // AI_NUMERICHOST forbids looking up a name, so non-numeric text fails with EAI_NONAME
            // and the list stays null.
            int error = Sock.getaddrinfo("no.address", "80", hints, &list);
            Assert.Equal((int)SOCK_EAI.EAI_NONAME, error);
            Assert.True(list == null);
            var message = new IecString80();
            Sock.gai_strerror(error, ref message);
            // The message must be real text, not an empty string or a generic unknown-code
            // message.
            Assert.NotEqual("", message.ToString());
            Assert.DoesNotContain("Unknown", message.ToString());

            hints.ai_flags = (int)SOCK_AI.AI_V4MAPPED_CFG;
            // AI_V4MAPPED_CFG is refused as a bad flag even for a valid literal.
            Assert.Equal((int)SOCK_EAI.EAI_BADFLAGS, Sock.getaddrinfo("127.0.0.1", "80", hints, &list));
        }

        [Fact]
        public void GetnameinfoGivesNumericHostAndService()
        {
            var address = new sockaddr_in
            {
                sin_len = 16,
                sin_family = AF_INET,
                sin_port = Sock.htons(80),
                sin_addr = new in_addr { s_addr = Sock.inet_addr("127.0.0.1") },
            };
            var host = new IecString80();
            var serv = new IecString80();
            // Both limits are 80, which matches the text an IecString80 can hold ahead of its NUL.
            Assert.Equal(0, Sock.getnameinfo(*(sockaddr*)&address, 16, ref host, 80, ref serv, 80,
                (int)(SOCK_NI.NI_NUMERICHOST | SOCK_NI.NI_NUMERICSERV)));
            Assert.Equal("127.0.0.1", host.ToString());
            Assert.Equal("80", serv.ToString());
        }

        [Fact]
        public void SockaddrStorageTailIsAllocatedAndFreed()
        {
            var storage = new sockaddr_storage();
            Assert.Equal(0, Sock._alloc_sa_strage(ref storage));
            Assert.True(storage.__ss_pad2 != null);
            // IndexOfAnyExcept returns -1 only when all 112 bytes are zero.
            Assert.Equal(-1, new ReadOnlySpan<sbyte>(storage.__ss_pad2, 112).IndexOfAnyExcept((sbyte)0));
            Sock._free_sa_strage(ref storage);
            Assert.True(storage.__ss_pad2 == null);
        }
    }
}
