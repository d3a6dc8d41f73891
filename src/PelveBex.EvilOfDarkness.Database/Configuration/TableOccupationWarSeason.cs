/*
 * Plain record of mode, season number and end time; mode stays int.
 */
using System;


namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class TableOccupationWarSeason
	{
		public int mode;
		public int seasonNumber;
		public DateTime endDatetime;
	}
}
