namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	/// <summary>
	/// Row with generalTypeCode and summonGrade, here an integer, not a string.
	/// </summary>
	public class DataServantAchievement
	{
		public int generalTypeCode;
		public int summonGrade;
	}
}
