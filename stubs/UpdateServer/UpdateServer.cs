// Stand-in for the updater's update server (updates.example), which cannot be had here.
// It listens on 127.0.0.1 only and serves the files of a folder by the request's path, 404 for what
// the folder lacks. The updater reaches it through the http_proxy setting, which Mono's WebRequest
// honours, so it also answers proxy-form requests (GET http://updates.example/apps/update/version.txt).
// Usage: mono UpdateServer.exe PORT [FOLDER]; FOLDER defaults to www beside this program.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Stubs
{
    public static class UpdateServer
    {
        private static void Main(string[] args)
        {
            Start(int.Parse(args[0]), args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "www"));
            Thread.Sleep(Timeout.Infinite);
        }

        // Starts serving folder on 127.0.0.1:port (0 takes a free port) and returns the port.
        public static int Start(int port, string folder)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            var thread = new Thread(() =>
            {
                while (true)
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        try { Answer(client.GetStream(), folder); }
                        catch (IOException) { }
                    }
                }
            });
            thread.IsBackground = true;
            thread.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        private static void Answer(NetworkStream stream, string folder)
        {
            var reader = new StreamReader(stream, Encoding.ASCII);
            string[] requestLine = (reader.ReadLine() ?? "").Split(' ');
            for (string header = reader.ReadLine(); !string.IsNullOrEmpty(header); header = reader.ReadLine()) { }
            if (requestLine.Length < 2) return;
            string path = new Uri(new Uri("http://localhost/"), requestLine[1]).AbsolutePath;
            string file = Path.Combine(folder, Uri.UnescapeDataString(path).TrimStart('/'));
            bool found = File.Exists(file);
            byte[] body = found ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes("Not found");
            byte[] head = Encoding.ASCII.GetBytes((found ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found")
                + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
            stream.Write(head, 0, head.Length);
            stream.Write(body, 0, body.Length);
        }
    }
}
