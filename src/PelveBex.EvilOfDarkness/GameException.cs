using System;


namespace PelveBex.EvilOfDarkness
{
	/// <summary>
	/// 결과 코드를 담은 게임 예외
	/// </summary>
	public class GameException : Exception
	{
		public readonly eResultCode resultCode;


		public GameException(eResultCode resultCode)
			: base(resultCode.ToString())
		{
			this.resultCode = resultCode;
		}
	}
}
