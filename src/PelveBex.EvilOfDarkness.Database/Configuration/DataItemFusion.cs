/*
 * Fusion row pairing generalTypeCode with a fusionGroupId.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataItemFusion
	{
		public int generalTypeCode;
		public int fusionGroupId;
	}
}
