/*
 * Runs the program from its start to the home screen, then checks the main menu and the server's
 * single user.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace Game.Tests
{
	/// <summary>The whole program from its start.</summary>
	public class StartTests
	{
		[Fact]
		public void ExistingPlayerLogsInToTheHomeScreen()
		{
			Fresh.Run(static () =>
			{
				using (GameRun run = GameRun.AtHome())
				{
					Assert.NotNull(GameRun.Live<MainMenu>());
					// Single() throws when the server holds zero or several users, so this also
					// asserts there is exactly one.
					Assert.Equal(999999, run.Server.State.Users.Single().TutorialProgress);
				}
			});
		}
	}
}
