namespace PelveBex.EvilOfDarkness
{
	/// <summary>
	/// 연금 종류
	/// </summary>
	public enum eAlchemyType
	{
		NONE = 0,
		Conversion = 1,
		Extraction = 2,
		Synthesis = 3,
	}
}
