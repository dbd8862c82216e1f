using System;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.Loader;

namespace Game.Tests
{
	/// <summary>
	/// Runs a test's body as a new process would: the game, the engine and plugin stand-ins, the
	/// host and the server are loaded afresh, so every static starts as at launch.
	/// </summary>
	public static class Fresh
	{
		private static readonly string[] Own = { "Game", "UnityEngine", "Plugins", "Player", "GameServer", "Game.Tests" };

		private sealed class Context : AssemblyLoadContext
		{
			public Context() : base("fresh", true) { }

			protected override Assembly Load(AssemblyName name)
			{
				if (Array.IndexOf(Own, name.Name) < 0) return null;
				return LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll"));
			}
		}

		/// <summary>Runs the body (a lambda that captures nothing) in a fresh load of the program.</summary>
		public static void Run(Action body)
		{
			var context = new Context();
			try
			{
				Assembly tests = context.LoadFromAssemblyName(new AssemblyName("Game.Tests"));
				MethodBase method = tests.ManifestModule.ResolveMethod(body.Method.MetadataToken);
				object target = null;
				if (!method.IsStatic)
				{
					Type closure = tests.ManifestModule.ResolveType(body.Method.DeclaringType.MetadataToken);
					target = closure.GetField("<>9", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)?.GetValue(null)
						?? Activator.CreateInstance(closure, true);
				}
				method.Invoke(target, null);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			finally
			{
				context.Unload();
			}
		}
	}
}
