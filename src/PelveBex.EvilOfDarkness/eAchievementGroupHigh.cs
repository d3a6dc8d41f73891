namespace PelveBex.EvilOfDarkness
{
	/// <summary>
	/// 그룹 분류: 값은 설정 데이타의 정수 열에서 옴
	/// </summary>
	public enum eAchievementGroupHigh
	{
	}
}
