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
			foreach (string l in lines) { Play.Do(l); if (l.StartsWith("show Swing")) Play.Lines.Add("factor " + Swing_Manager.Instance.factor); }
			File.WriteAllLines("/tmp/explore/out.txt", Play.Lines);
		}
	}
}
