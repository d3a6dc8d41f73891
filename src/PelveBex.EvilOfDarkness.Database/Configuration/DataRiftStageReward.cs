namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataRiftStageReward
	{
		public int rewardGeneralCode;
		public int stageGeneralCode;
		public int act;
		public int stageNo;
		public int generalTypeCode;
		public int itemMinCount;
		public int itemMaxCount;
		public float dropRate;
		public string requiredClass;
		public string equipType;
		public string grade;
	}
}
