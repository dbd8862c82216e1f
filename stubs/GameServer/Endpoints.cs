// The endpoint registry. Each part of the game adds its endpoints in its own file,
// Endpoints.<Part>.cs, as static methods of the partial class Endpoints marked [Endpoint("path")]:
//
//   public static partial class Endpoints
//   {
//       [Endpoint("story/storyList")]
//       private static Dictionary<string, object> StoryList(Call call) { ... }
//   }
//
// A handler gets the decoded request (Call) and returns the "result" object of the answer; it
// throws ApiError for an error answer. The registry finds the methods by reflection, so no file
// has to list another's endpoints. Register() adds one by code (e.g. from a test).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace GameServer
{
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public sealed class EndpointAttribute : Attribute
	{
		public string Path { get; private set; }

		public EndpointAttribute(string path)
		{
			Path = path;
		}
	}

	public static partial class Endpoints
	{
		private static readonly object gate = new object();
		private static Dictionary<string, Func<Call, Dictionary<string, object>>> table;

		private static Dictionary<string, Func<Call, Dictionary<string, object>>> Table
		{
			get
			{
				lock (gate)
				{
					if (table == null)
					{
						table = new Dictionary<string, Func<Call, Dictionary<string, object>>>();
						foreach (MethodInfo method in typeof(Endpoints).GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
						{
							foreach (EndpointAttribute endpoint in method.GetCustomAttributes<EndpointAttribute>())
							{
								if (table.ContainsKey(endpoint.Path))
								{
									throw new InvalidOperationException("two handlers for " + endpoint.Path);
								}
								table[endpoint.Path] = (Func<Call, Dictionary<string, object>>)method.CreateDelegate(typeof(Func<Call, Dictionary<string, object>>));
							}
						}
					}
					return table;
				}
			}
		}

		/// <summary>Adds or replaces the handler of one path.</summary>
		public static void Register(string path, Func<Call, Dictionary<string, object>> handler)
		{
			lock (gate)
			{
				Table[path] = handler;
			}
		}

		public static bool TryGet(string path, out Func<Call, Dictionary<string, object>> handler)
		{
			lock (gate)
			{
				return Table.TryGetValue(path, out handler);
			}
		}

		/// <summary>Every path answered.</summary>
		public static ICollection<string> Paths
		{
			get
			{
				lock (gate)
				{
					return new List<string>(Table.Keys);
				}
			}
		}
	}
}
