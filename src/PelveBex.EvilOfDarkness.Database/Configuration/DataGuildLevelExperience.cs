/*
 * Row keyed by level, returned by the GuildLevelExperienceTable property.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataGuildLevelExperience
	{
		public int level;
	}
}
