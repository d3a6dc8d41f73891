/*
 * Finds every concrete IUpdate type in IUpdate's assembly by reflection, creates one instance of
 * each, registers it under its KeyName, and calls Update(0) on it during Initialize. Callers then
 * fetch an updater by key, or fetch a table's current data with GetTable, which looks up the
 * updater whose key is the table type's simple name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PelveBex.EvilOfDarkness.Server.Configuration.Common;


namespace PelveBex.EvilOfDarkness.Server.Configuration
{
	/// <summary>
	/// 게임 데이타스크립트 관리자
	/// - DB에서 조회하여 데이타 테이블 생성
	/// </summary>
	public sealed class GameDatascriptManager
	{
		private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(GameDatascriptManager).Name);
		/// <summary>
		/// Created lazily under lockObject by Instance, so concurrent first calls share one object.
		/// </summary>
		private static GameDatascriptManager instance = null;
		private static readonly object lockObject = new object();
		private Dictionary<string, IUpdate> updaters = new Dictionary<string, IUpdate>();


		/// <summary>
		/// 유일 객체 접근 프로퍼티
		/// </summary>
		public static GameDatascriptManager Instance
		{
			get
			{
				lock (lockObject)
				{
					if (instance == null)
						instance = new GameDatascriptManager();

					return instance;
				}
			}
		}

		/// <summary>
		/// 게임 데이타스크립트 데이터(테이블) 초기화 (DB에 연결)
		/// </summary>
		public void Initialize()
		{
			try
			{
				this.Setup();
			}
			catch (Exception e)
			{
				// Logs only the message and then rethrows, so a failed setup still reaches the
				// caller.
				logger.Error(e.Message);
				throw e;
			}
		}

		public IEnumerable<string> GetAllUpdaterKeys
		{
			get
			{
				return this.updaters.Keys;
			}
		}

		public IUpdate GetUpdater(string keyName)
		{
			IUpdate updater = null;
			if (!this.updaters.TryGetValue(keyName, out updater))
				return null;

			return updater;
		}

		public TDataTable GetTable<TDataTable>()
		{
			// Finds the updater only if its KeyName equals TDataTable's simple type name and it is
			// an AbstractUpdate<TDataTable>. Otherwise the method returns default, which is null
			// for class tables.
			AbstractUpdate<TDataTable> updater = GetUpdater(typeof(TDataTable).Name) as AbstractUpdate<TDataTable>;
			if (updater == null)
				return default(TDataTable);

			return updater.CurrentData;
		}

		private void Setup()
		{
			Assembly assembly = typeof(IUpdate).Assembly;
			// Skips IUpdate itself and abstract types, which cannot be instantiated.
			// Activator.CreateInstance needs a parameterless constructor on each remaining type.
			Type[] types = assembly.GetTypes().Where(type => (type != typeof(IUpdate) && !type.IsAbstract && typeof(IUpdate).IsAssignableFrom(type)))
										.ToArray();

			foreach (Type t in types)
			{
				IUpdate service = Activator.CreateInstance(t) as IUpdate;
				// When two types report the same KeyName, only the first in reflection order is
				// registered and updated.
				if (!this.updaters.ContainsKey(service.KeyName))
				{
					this.updaters.Add(service.KeyName, service);
					service.Update(0);
				}
			}
		}
	}
}
