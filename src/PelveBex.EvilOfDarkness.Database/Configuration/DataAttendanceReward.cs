/*
 * Row pairing an attendanceType string with an integer attendanceNum.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataAttendanceReward
	{
		public string attendanceType;
		public int attendanceNum;
	}
}
