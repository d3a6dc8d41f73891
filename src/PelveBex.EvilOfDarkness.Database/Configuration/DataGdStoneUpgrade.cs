/*
 * Row with a long generalTypeCode and a differenceStepMin to differenceStepMax span.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataGdStoneUpgrade
	{
		public long generalTypeCode;
		public int differenceStepMin;
		public int differenceStepMax;
	}
}
