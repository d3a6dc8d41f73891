/*
 * Keeps banned-word rows from the configuration database, indexed both by code and by their
 * trimmed lower-case text. It also tells callers whether a piece of input contains any of those
 * words. SetupDatas fills both dictionaries in one pass over the rows. Exist tests every stored
 * word as a substring, so it costs one Contains call per stored text.
 */
using System.Collections.Generic;
using PelveBex.EvilOfDarkness.Database.Configuration;

namespace PelveBex.EvilOfDarkness.Server.Configuration {
	public sealed class BanFilterTextTable : GameDatascriptTable {
		Dictionary<int, DataBanFilterText> datas = new Dictionary<int, DataBanFilterText>();
		/// <summary>
		/// Keys are trimmed lower-case texts. A later row with the same normalized text is skipped
		/// here but is still stored in datas.
		/// </summary>
		Dictionary<string, DataBanFilterText> datasByText = new Dictionary<string, DataBanFilterText>();
		long version = 0L;

		public BanFilterTextTable(long version) {
			this.version = version;
		}

		public DataBanFilterText Get(int generalTypeCode) {
			DataBanFilterText target;
			return datas.TryGetValue(generalTypeCode, out target) ? target : null;
		}

		public DataBanFilterText Get(string text) {
			DataBanFilterText target;
			// The lookup text is normalized the same way as the keys, so " Foo " finds the row
			// stored as "foo".
			return datasByText.TryGetValue(text.Trim().ToLower(), out target) ? target : null;
		}

		/// <summary>
		/// Matches substrings: the input "abadword" hits a stored "bad". The two flags are ORed
		/// across all matching rows, and the loop stops once both are true. Null or empty input
		/// leaves both flags false.
		/// </summary>
		public void Exist(string text, out bool existToName, out bool existToChat) {
			existToName = false;
			existToChat = false;
			if (string.IsNullOrEmpty(text)) return;
			var target = text.Trim().ToLower();
			foreach (var data in datasByText.Values) {
				System.Diagnostics.Debug.Assert(data != null);
				if (data == null) continue;
				if(string.IsNullOrEmpty(data.text)) {
					continue;
				}
				if (target.Contains(data.text.Trim().ToLower())) {
					existToName |= data.adjustName;
					existToChat |= data.adjustChat;
					if (existToName && existToChat) break;
				}
			}
		}

		public override bool IsSameVersion(long version) {
			return this.version == version;
		}

		protected override void SetupDatas() {
			var datas = configurationDao.gameDatascriptDao.BanFilterTextTable;
			foreach(var data in datas) {
				System.Diagnostics.Debug.Assert(data != null);
				if (data == null) continue;
				// Dictionary.Add throws on a repeated generalTypeCode, which stops the load.
				this.datas.Add(data.generalTypeCode, data);
				var text = data.text.Trim().ToLower();
				if (!datasByText.ContainsKey(text)) datasByText.Add(text, data);
			}
		}
	}
}
