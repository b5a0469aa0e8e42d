using System.IO;
using Pjpg;
using Xunit;

namespace Pjpg.Tests
{
	public class CommonMethodTests
	{
		[Fact]
		public void chk_Sep_leaves_one_separator()
		{
			string s = Path.DirectorySeparatorChar.ToString();
			Assert.Equal("a" + s, CommonMethod.chk_Sep("a"));
			Assert.Equal("a" + s, CommonMethod.chk_Sep("a" + s + s));
		}
	}
}
