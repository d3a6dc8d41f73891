/*
 * Lets an updater ask loaded data whether it already matches a version.
 */
namespace PelveBex.EvilOfDarkness.Server.Configuration.Common
{
	public interface ISameVersion
	{
		bool IsSameVersion(long version);
	}
}
