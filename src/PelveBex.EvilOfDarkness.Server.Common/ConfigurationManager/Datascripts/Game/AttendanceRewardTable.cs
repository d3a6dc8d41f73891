/*
 * Groups attendance reward rows first by attendance type and then by attendance count. SetupDatas
 * parses each row's type string and creates an AttendanceReward bucket the first time a type
 * appears. Lookups go through that bucket and return null for a type that was never loaded.
 */
using System.Collections.Generic;
using System.Linq;
using PelveBex.EvilOfDarkness.Database.Configuration;


namespace PelveBex.EvilOfDarkness.Server.Configuration
{
	/// <summary>
	/// 출석체크 보상 데이터 테이블
	/// </summary>
	public sealed class AttendanceRewardTable : GameDatascriptTable
	{
		/// <summary>
		/// Holds one AttendanceReward per attendance type, created the first time SetupDatas meets
		/// that type.
		/// </summary>
		private Dictionary<eAttendanceType, AttendanceReward> datas = new Dictionary<eAttendanceType, AttendanceReward>();	// <type, table>
		private long version = 0L;		// 데이타 버전

		public AttendanceRewardTable(long version)
		{
			this.version = version;
		}

		/// <summary>
		/// Matching is case-insensitive. A string that names no eAttendanceType value throws
		/// ArgumentException, and null throws ArgumentNullException.
		/// </summary>
		public eAttendanceType ParseAttendanceType(string attendanceTypeString)
		{
			return (eAttendanceType)System.Enum.Parse(typeof(eAttendanceType), attendanceTypeString, true);
		}

		public DataAttendanceReward[] GetDataAttendanceRewards(eAttendanceType attendanceType)
		{
			// Null here means the type has no rows at all, which callers must handle separately
			// from an empty result.
			if (!this.datas.ContainsKey(attendanceType))
			{
				return null;
			}

			return this.datas[attendanceType].GetAllDataAttendanceRewards();
		}

		public DataAttendanceReward GetDataAttendanceReward(eAttendanceType attendanceType, int attendanceNum)
		{
			if (!this.datas.ContainsKey(attendanceType))
			{
				return null;
			}

			return this.datas[attendanceType].GetDataAttendanceReward(attendanceNum);
		}

		public override bool IsSameVersion(long version)
		{
			return (this.version == version);
		}

		protected override void SetupDatas()
		{
			IList<DataAttendanceReward> dataList = this.configurationDao.gameDatascriptDao.GetDataAttendanceRewards();
			foreach (DataAttendanceReward data in dataList)
			{
				// An unparsable type string throws here and stops the load partway through.
				eAttendanceType attendanceType = this.ParseAttendanceType(data.attendanceType);

				if (!this.datas.ContainsKey(attendanceType))
				{
					this.datas.Add(attendanceType, new AttendanceReward());
				}

				this.datas[attendanceType].AddDataAttendanceReward(data);
			}
		}
	}

	/// <summary>
	/// Maps an attendance count to its reward row for a single attendance type.
	/// </summary>
	public class AttendanceReward
	{
		private Dictionary<int/*출석횟수*/, DataAttendanceReward/*출석 보상 정보*/> dataAttendanceRewardDic = new Dictionary<int, DataAttendanceReward>();

		public void Clear()
		{
			this.dataAttendanceRewardDic.Clear();
		}

		public DataAttendanceReward[] GetAllDataAttendanceRewards()
		{
			// An empty map returns null rather than an empty array, so callers must check for
			// null.
			if (this.dataAttendanceRewardDic.Count == 0)
			{
				return null;
			}

			// The array order follows the dictionary's enumeration, not the attendance count.
			return this.dataAttendanceRewardDic.Values.ToArray();
		}

		public DataAttendanceReward GetDataAttendanceReward(int attendanceNum)
		{
			if (!this.dataAttendanceRewardDic.ContainsKey(attendanceNum))
			{
				return null;
			}

			return this.dataAttendanceRewardDic[attendanceNum];
		}

		public void AddDataAttendanceReward(DataAttendanceReward dataAttendanceReward)
		{
			// A repeated attendanceNum within one type throws ArgumentException.
			this.dataAttendanceRewardDic.Add(dataAttendanceReward.attendanceNum, dataAttendanceReward);
		}
	}
}
