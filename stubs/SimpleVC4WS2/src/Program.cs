// Stand-in for the product's server (SimpleVC4WS2): the command line that starts it.
using System;
using System.Collections.Generic;
using System.Threading;

namespace SimpleVC4WS2
{
    internal static class Program
    {
        /// <summary>
        /// SimpleVC4WS2.exe --port N --data file --user login:password[:customer name] (--user repeatable).
        /// </summary>
        private static int Main(string[] args)
        {
            int port = 8088;
            string data = null;
            List<string> users = new List<string>();
            for (int i = 0; i < args.Length; i += 2)
            {
                string value = i + 1 < args.Length ? args[i + 1] : null;
                if (args[i] == "--port" && value != null) port = int.Parse(value);
                else if (args[i] == "--data" && value != null) data = value;
                else if (args[i] == "--user" && value != null) users.Add(value);
                else
                {
                    Console.Error.WriteLine("usage: SimpleVC4WS2.exe --port N --data file --user login:password[:customer name] ...");
                    return 1;
                }
            }
            Server server = new Server(port, data, users);
            server.Start();
            Console.WriteLine(server.BaseUrl);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
