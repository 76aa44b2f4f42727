// Stand-in for the vendor's registration CGI (/cgi-bin/ProductRegister_2024.cgi), which cannot be
// reached here. It listens on 127.0.0.1:80 until stopped and prints each registration it receives.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace RegistrationServer
{
    static class Program
    {
        const string CgiPath = "/cgi-bin/ProductRegister_2024.cgi";

        static void Main()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 80);
            listener.Start();
            Console.WriteLine("Registration stand-in listening on 127.0.0.1:80");
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    try
                    {
                        Serve(client.GetStream());
                    }
                    catch (IOException ex)
                    {
                        Console.Error.WriteLine("connection: " + ex.Message);
                    }
                }
            }
        }

        static void Serve(NetworkStream stream)
        {
            string line = new StreamReader(stream, Encoding.ASCII).ReadLine() ?? String.Empty;
            string[] parts = line.Split(' ');
            string target = parts.Length == 3 && parts[0] == "GET" ? parts[1] : String.Empty;
            int q = target.IndexOf('?');
            string status = "404 Not Found";
            if ((q < 0 ? target : target.Substring(0, q)) == CgiPath)
            {
                string[] fields = q < 0 ? new string[0] : target.Substring(q + 1).Split('&');
                Console.WriteLine("Registration: " + String.Join(" | ", fields));
                status = "200 OK";
            }
            else
            {
                Console.WriteLine("Not found: " + line);
            }
            byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.0 " + status + "\r\nContent-Length: 0\r\n\r\n");
            stream.Write(answer, 0, answer.Length);
        }
    }
}
