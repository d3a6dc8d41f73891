namespace PelveBex.EvilOfDarkness
{
	/// <summary>
	/// 파티 플레이 순위 종류
	/// </summary>
	public enum ePartyPlayRankType
	{
		eNULL = 0,
		eDamage = 1,
		eHeal = 2,
		eDefense = 3,
	}
}
