/*
 * Checks that DefaultValueTable finds rows by code, gives null for an absent code, and matches
 * only the version it was built with.
 */
using Xunit;

namespace PelveBex.EvilOfDarkness.Server.Configuration.Tests
{
	public class DefaultValueTableTests
	{
		[Fact]
		public void GetsRowsByGeneralTypeCode()
		{
			TestDatabase.Create();
			TestDatabase.Insert("DataDefaultValue", new { generalTypeCode = 11 }, new { generalTypeCode = 12 });

			var table = new DefaultValueTable(3);

			Assert.Equal(12, table.Get(12).generalTypeCode);
			Assert.Null(table.Get(13));
			Assert.True(table.IsSameVersion(3));
			Assert.False(table.IsSameVersion(4));
		}
	}
}
