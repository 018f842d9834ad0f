// Stand-in for the game's PHP server: starts Servidor on 127.0.0.1 (args: port [seasonSeconds] [version]) and runs until stopped.
using System;
using System.Globalization;
using System.Threading;

namespace GameServer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			int port;
			if (args.Length < 1 || !int.TryParse(args[0], out port))
			{
				Console.Error.WriteLine("usage: GameServer <port> [seasonSeconds (default a week)] [version (default 1.0)]");
				return 1;
			}
			double season = args.Length > 1 ? double.Parse(args[1], CultureInfo.InvariantCulture) : 7 * 24 * 3600;
			string versao = args.Length > 2 ? args[2] : "1.0";
			Servidor servidor = new Servidor(port, season, versao);
			servidor.Start();
			Console.WriteLine("GameServer listening on " + servidor.Url);
			ManualResetEvent fim = new ManualResetEvent(false);
			Console.CancelKeyPress += (s, e) => { e.Cancel = true; fim.Set(); };
			AppDomain.CurrentDomain.ProcessExit += (s, e) => fim.Set();
			fim.WaitOne();
			servidor.Stop();
			return 0;
		}
	}
}
