namespace PelveBex.EvilOfDarkness
{
	/// <summary>
	/// 점령전 모드
	/// </summary>
	public enum eOccupationWarMode
	{
		None = 0,
		Normal = 1,
		Guild = 2,
	}
}
