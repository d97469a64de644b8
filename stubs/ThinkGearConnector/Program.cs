// Stand-in for ThinkGear Connector, the program that serves a NeuroSky headset's readings to the
// programs on this machine as JSON packets, each ending with '\r'. There is no headset here: it
// listens on 127.0.0.1 (port from its argument, 13854 by default), reads attention values 0 to 100
// from standard input, one a line, and sends every client a packet with the latest value when it
// connects and on each new value.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

int port = args.Length > 0 ? int.Parse(args[0]) : 13854;
TcpListener listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
List<NetworkStream> clients = new List<NetworkStream>();
int? latest = null;
Console.WriteLine("ThinkGear Connector (stand-in) on 127.0.0.1:" + port + ": type attention values, 0 to 100");

new Thread(() =>
{
	while (true)
	{
		NetworkStream client = listener.AcceptTcpClient().GetStream();
		lock (clients)
		{
			if (latest == null || Send(client, latest.Value)) clients.Add(client);
		}
	}
}) { IsBackground = true }.Start();

string line;
while ((line = Console.ReadLine()) != null)
{
	if (!int.TryParse(line.Trim(), out int attention) || attention < 0 || attention > 100)
	{
		Console.WriteLine("attention is a whole number from 0 to 100");
		continue;
	}
	lock (clients)
	{
		latest = attention;
		clients.RemoveAll(client => !Send(client, attention));
	}
}

static bool Send(NetworkStream client, int attention)
{
	try
	{
		client.Write(Encoding.ASCII.GetBytes("{\"eSense\":{\"attention\":" + attention + "}}\r"));
		return true;
	}
	catch (IOException)
	{
		return false;
	}
}
