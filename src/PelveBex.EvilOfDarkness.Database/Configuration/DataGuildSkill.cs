/*
 * Row pairing optionCode with skillEnchant, returned by GuildSkillTable.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataGuildSkill
	{
		public int optionCode;
		public int skillEnchant;
	}
}
