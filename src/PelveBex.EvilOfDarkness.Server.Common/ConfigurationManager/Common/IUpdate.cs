namespace PelveBex.EvilOfDarkness.Server.Configuration.Common
{
	/// <summary>
	/// 데이타 테이블 갱신자
	/// </summary>
	public interface IUpdate
	{
		string KeyName { get; }

		/// <summary>
		/// 버전이 현재 테이블과 다르면 새 테이블을 로딩
		/// </summary>
		void Update(long version);
	}
}
