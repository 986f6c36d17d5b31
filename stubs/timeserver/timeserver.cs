// Stand-in for the game's time server (its gettime.php): a small HTTP server on 127.0.0.1 that
// answers every request with the day as text, such as "13 December 2026": today, or the day given
// on the command line. A run points the game at it with http_proxy.
// Usage: timeserver PORT [DAY...]
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class timeserver {
	static void Main (string[] args) {
		start (int.Parse (args [0]), args.Length > 1 ? string.Join (" ", args, 1, args.Length - 1) : null);
		Thread.Sleep (Timeout.Infinite);
	}

	/// <summary>
	/// Serves on a background thread until the listener is stopped; with no day given, today's.
	/// </summary>
	public static TcpListener start (int port, string day) {
		var listener = new TcpListener (IPAddress.Loopback, port);
		listener.Start ();
		new Thread (() => {
			try {
				while (true) {
					using (TcpClient client = listener.AcceptTcpClient ()) {
						answer (client.GetStream (), day ?? DateTime.Now.ToString ("d MMMM yyyy", CultureInfo.InvariantCulture));
					}
				}
			} catch (SocketException) {
			}
		}) { IsBackground = true }.Start ();
		return listener;
	}

	static void answer (NetworkStream stream, string day) {
		var reader = new StreamReader (stream);
		while (!string.IsNullOrEmpty (reader.ReadLine ())) {
		}
		byte[] body = Encoding.UTF8.GetBytes (day);
		byte[] head = Encoding.ASCII.GetBytes ("HTTP/1.1 200 OK\r\nContent-Type: text/plain\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
		stream.Write (head);
		stream.Write (body);
	}
}
