namespace TableEnum
{
	/// <summary>
	/// 인게임 모드 (스테이지 종류)
	/// </summary>
	public enum eInGameMode
	{
		Normal = 1,
		Elite = 2,
		RiftBattle = 3,
		Meditation = 4,
		Weekly = 5,
		GuardianRaid = 6,
	}
}
