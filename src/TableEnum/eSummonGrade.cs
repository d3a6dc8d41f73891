namespace TableEnum
{
	/// <summary>
	/// 서번트 소환 등급
	/// </summary>
	public enum eSummonGrade
	{
		Normal = 1,
		Rare = 2,
		Epic = 3,
		Legend = 4,
	}
}
