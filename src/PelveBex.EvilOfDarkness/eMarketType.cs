namespace PelveBex.EvilOfDarkness
{
	/// <summary>
	/// 마켓 종류: 한 마켓의 두 표기는 같은 값
	/// </summary>
	public enum eMarketType
	{
		None = 0,

		PLAY_STORE = 1,
		PlayStore = PLAY_STORE,

		APP_STORE = 2,
		AppleStore = APP_STORE,

		ONE_STORE = 3,
		OneStore = ONE_STORE,
	}
}
