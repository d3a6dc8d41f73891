/*
 * Numbers character classes and gives each value several alias names, so aliases compare equal,
 * and ToString on a shared value may return any of them.
 */
namespace PelveBex.EvilOfDarkness
{
	/// <summary>
	/// 캐릭터 클래스: 한 클래스의 여러 표기는 같은 값
	/// </summary>
	public enum eCharacterClass
	{
		CharacterClass_None = 0,
		None = CharacterClass_None,
		NONE = CharacterClass_None,

		CharacterClass_1 = 1,
		Berserker = CharacterClass_1,
		BERSERKER = CharacterClass_1,

		CharacterClass_2 = 2,
		DemonHunter = CharacterClass_2,
		DEMON_HUNTER = CharacterClass_2,

		CharacterClass_3 = 3,
		Archon = CharacterClass_3,
		ARCHON = CharacterClass_3,

		CharacterClass_4 = 4,
		Knight = CharacterClass_4,
		KNIGHT = CharacterClass_4,
		/// <summary>
		/// Apostle is a fourth alias for 4, so it equals Knight.
		/// </summary>
		Apostle = CharacterClass_4,

		/// <summary>
		/// All (5) lies outside the 1..4 range that IsValidClass accepts.
		/// </summary>
		CharacterClass_All = 5,
		All = CharacterClass_All,
		ALL = CharacterClass_All,
	}
}
