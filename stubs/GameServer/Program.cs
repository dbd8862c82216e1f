// dotnet run --project stubs/GameServer -- --port N [--data DIR] [--assets DIR] [--maintenance TEXT]
//   --port    the port on 127.0.0.1 (default 8080; 0 picks a free one)
//   --data    the folder of the state file (default: a folder under the temp dir)
//   --assets  the game data to serve (default: env GAME_ASSETS_DIR, else the repository's data/)
//   --maintenance  answer every request (but the review check) with maintenance and this message
// Then point the game at it: GAME_SERVER=http://127.0.0.1:N
using System;
using System.Threading;

namespace GameServer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			int port = 8080;
			string dataDir = null, assetsDir = null, maintenance = null;
			for (int i = 0; i < args.Length; i++)
			{
				string value = i + 1 < args.Length ? args[i + 1] : null;
				switch (args[i])
				{
				case "--port": port = int.Parse(value); i++; break;
				case "--data": dataDir = value; i++; break;
				case "--assets": assetsDir = value; i++; break;
				case "--maintenance": maintenance = value; i++; break;
				default:
					Console.Error.WriteLine("usage: GameServer [--port N] [--data DIR] [--assets DIR] [--maintenance TEXT]");
					return 2;
				}
			}
			using (ServerHost host = ServerHost.Start(port, dataDir, assetsDir))
			{
				host.Maintenance = maintenance != null;
				host.MaintenanceMessage = maintenance ?? host.MaintenanceMessage;
				Console.WriteLine("[GameServer] listening on " + host.Url + " (state " + host.DataDir + ", data " + host.Files.Root + ", " + Endpoints.Paths.Count + " endpoints)");
				var stop = new ManualResetEventSlim();
				Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
				AppDomain.CurrentDomain.ProcessExit += (sender, e) => stop.Set();
				stop.Wait();
			}
			return 0;
		}
	}
}
