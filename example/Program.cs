// Sends the first argument over TCP on localhost and back, through Sock as a PLC program uses it.
using System;
using System.Iec61131Lib;
using System.Text;
using RTC_SOCKLib;

const int AF_INET = (int)SOCK_AF.AF_INET;
const int SOCK_STREAM = (int)SOCK_TYPES.SOCK_STREAM;

// Passes any non-negative result through unchanged, so both a 0 status and a new descriptor such
// as 3 come back as they are. Any negative result throws with the name of the call.
static int Check(int result, string call) =>
    result >= 0 ? result : throw new InvalidOperationException(call + " failed");

unsafe
{
    var hints = new addrinfo { ai_family = AF_INET, ai_socktype = SOCK_STREAM };
    addrinfo* list;
    // Service "0" leaves the port at zero, so the bind below gets a port chosen by the OS. The
    // hints limit the answers to IPv4 stream sockets.
    int error = Sock.getaddrinfo("localhost", "0", hints, &list);
    if (error != 0)
    {
        var message = new IecString80();
        Sock.gai_strerror(error, ref message);
        throw new InvalidOperationException("getaddrinfo: " + message);
    }
    // Copies the first entry's address out of the list before freeaddrinfo releases it. Any later
    // entries are ignored.
    var address = *list->ai_addr;
    uint length = list->ai_addrlen;
    Sock.freeaddrinfo(list);

    int listener = Check(Sock.socket(AF_INET, SOCK_STREAM, 0), "socket");
    Check(Sock.bind(listener, ref address, length), "bind");
    // Rewrites address with the port that bind actually received. Without this, connect would aim
    // at port 0.
    Check(Sock.getsockname(listener, ref address, ref length), "getsockname");
    Check(Sock.listen(listener, 1), "listen");

    int client = Check(Sock.socket(AF_INET, SOCK_STREAM, 0), "socket");
    Check(Sock.connect(client, ref address, length), "connect");
    var buffer = new byte[1024];
    // Count is in UTF-8 bytes, not characters: "hé" gives 3. Text longer than 1024 bytes makes
    // GetBytes throw.
    int count = Encoding.UTF8.GetBytes(args.Length > 0 ? args[0] : "", buffer);
    fixed (byte* data = buffer)
    {
        Check(Sock.send(client, data, (uint)count, 0), "send");

        // A new fd_set is all zeros, so the loop runs at least once. select clears the bits of
        // descriptors that are not ready, which is why each pass rebuilds the set.
        var readable = new fd_set();
        while (!Sock.FD_ISSET(listener, ref readable))
        {
            Sock.FD_ZERO(ref readable);
            Sock.FD_SET(listener, ref readable);
            var timeout = new timeval { tv_sec = 1 };
            Check(Sock.select(listener + 1, &readable, null, null, &timeout), "select");
        }

        var peer = new sockaddr_in();
        uint peerLength = (uint)sizeof(sockaddr_in);
        int server = Check(Sock.accept(listener, ref *(sockaddr*)&peer, ref peerLength), "accept");
        // The accepted socket echoes what it receives. The client then reads the echo back into
        // the same buffer.
        count = Check(Sock.recv(server, data, (uint)buffer.Length, 0), "recv");
        Check(Sock.send(server, data, (uint)count, 0), "send");
        count = Check(Sock.recv(client, data, (uint)buffer.Length, 0), "recv");

        var peerText = new IecString80();
        Sock.inet_ntop(AF_INET, &peer.sin_addr, ref peerText, Sock.INET_ADDRSTRLEN);
        Console.WriteLine($"client: {peerText}:{Sock.ntohs(peer.sin_port)}");
        Console.WriteLine($"came back: {Encoding.UTF8.GetString(buffer, 0, count)}");
    }
}
