/*
 * Result codes; GameException carries one and uses its name as message.
 */
namespace PelveBex.EvilOfDarkness
{
	public enum eResultCode
	{
		Result_Fail = 1,
	}
}
