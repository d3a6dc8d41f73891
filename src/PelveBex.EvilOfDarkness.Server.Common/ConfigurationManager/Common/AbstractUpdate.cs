namespace PelveBex.EvilOfDarkness.Server.Configuration.Common
{
	/// <summary>
	/// 데이타 테이블 갱신자 기본 구현: 현재 테이블을 들고, 다른 버전이 오면 NewVersionData로 교체
	/// </summary>
	public abstract class AbstractUpdate<T> : IUpdate
	{
		private readonly object lockObject = new object();
		private ISameVersion currentData;


		protected AbstractUpdate(string keyName)
		{
			this.KeyName = keyName;
		}

		public string KeyName { get; private set; }

		public T CurrentData
		{
			get
			{
				lock (this.lockObject)
				{
					return (T)this.currentData;
				}
			}
		}

		public void Update(long version)
		{
			lock (this.lockObject)
			{
				if (this.currentData == null || !this.currentData.IsSameVersion(version))
					this.currentData = NewVersionData(version);
			}
		}

		public abstract ISameVersion NewVersionData(long version);
	}
}
