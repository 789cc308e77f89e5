using System.IO;
using Xunit;
namespace Tests
{
	public class ExploreTests
	{
		[Fact]
		public void Explore()
		{
			string file = "/tmp/explore/cmds.txt";
			if (!File.Exists(file)) return;
			string[] lines = File.ReadAllLines(file);
			Play.Enter(lines[0], () => Main_Screen.MiniGames = 1);
			Play.Do(lines);
			File.WriteAllLines("/tmp/explore/out.txt", Play.Lines);
		}
	}
}
