/*
 * Checks whether a class value names one of the four playable classes.
 */
namespace PelveBex.EvilOfDarkness.Define
{
	public static class Character
	{
		/// <summary>
		/// 실제 캐릭터 클래스(CharacterClass_1..4)인지
		/// </summary>
		public static bool IsValidClass(eCharacterClass characterClass)
		{
			// None (0) and All (5) fail, and aliases such as Knight pass as 4.
			return characterClass >= eCharacterClass.CharacterClass_1 && characterClass <= eCharacterClass.CharacterClass_4;
		}
	}
}
