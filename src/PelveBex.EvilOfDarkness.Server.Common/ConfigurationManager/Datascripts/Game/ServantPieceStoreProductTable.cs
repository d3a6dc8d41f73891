/*
 * Loads servant piece store products, indexes them by generalTypeCode, and groups them by product
 * slot so that a random line-up can be drawn. GetRandomProductList visits the slots in ascending
 * order and makes one weighted pick per slot from ServantPieceStoreProduct, using dropRate as the
 * weight. A product whose itemTypeCode was picked in an earlier slot is left out of later slots.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using PelveBex.EvilOfDarkness.Database.Configuration;
using TableEnum;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
	public sealed class ServantPieceStoreProductTable : GameDatascriptTable
	{
		/// <summary>
		/// One generator shared by every instance of this table.
		/// </summary>
		private static Random random = new Random();
		private Dictionary<int, DataServantPieceStoreProduct> datas = new Dictionary<int, DataServantPieceStoreProduct>();
		/// <summary>
		/// A SortedDictionary, so slots are visited in ascending productSlot order during the draw.
		/// </summary>
		private SortedDictionary<int, ServantPieceStoreProduct> datasByProductSlot = new SortedDictionary<int, ServantPieceStoreProduct>();
		private long version = 0;
		
		public ServantPieceStoreProductTable(long version)
		{
			this.version = version;
		}

		/// <summary>
		/// Null for an unknown code.
		/// </summary>
		public DataServantPieceStoreProduct GetDataServantPieceStoreProduct(int generalTypeCode)
		{			
			if (!datas.ContainsKey(generalTypeCode))
			{
				return null;
			}			
			return datas[generalTypeCode];
		}

		/// <summary>
		/// Returns one generalTypeCode per slot. If any slot's remaining candidates add up to a
		/// dropRate of 0, including when all of them were excluded by earlier picks, the whole
		/// result is null and earlier picks are dropped.
		/// </summary>
		public int[] GetRandomProductList()
		{
			IList<int> dataServantGeneralTypeCode = new List<int>();
            IList<int> exceptItemList = new List<int>();

			// Calculate all dropRate for random product selection.

            foreach (var item in datasByProductSlot.Values)
            {
				// Calculate sum of drop rate.
				int dropRateTotal = 0;
                var dataProductArray = item.GetDataServantPieceStoreProducts(exceptItemList);
                foreach (var dataProduct in dataProductArray)
                {
                    dropRateTotal += dataProduct.dropRate;
                }

				// Pick each random product data. 
				if (dropRateTotal == 0) 
				{
					return null;
				} 
				else
				{
                    int dropRateCount = 0;
                    // random.Next() is never negative, so the modulo gives 0..total-1 and the pick
                    // falls in 1..total. With rates 10, 30 and 60 and a pick of 35, the running
                    // sums are 10 (35 is larger, continue) and 40 (35 fits), so the second product
                    // is chosen.
                    var pickRandomDropRate = (random.Next() % dropRateTotal) + 1;
                    foreach (var data in dataProductArray)
                    {
                        dropRateCount += data.dropRate;

                        if (pickRandomDropRate > dropRateCount) 
						{
							continue;
						} 
						else 
						{
							dataServantGeneralTypeCode.Add(data.generalTypeCode);
                            // Recording the item code makes later slots skip any product with the
                            // same item.
                            exceptItemList.Add(data.itemTypeCode);
                            break;
						}
					}
				}
			}

            return dataServantGeneralTypeCode.ToArray();
        }

		public override bool IsSameVersion(long version)
		{
			return this.version == version;
		}
		
		/// <summary>
		/// A slot's group is created on its first row; a repeated generalTypeCode throws from
		/// datas.Add after the row has already been added to its slot.
		/// </summary>
		protected override void SetupDatas()
		{
			IList<DataServantPieceStoreProduct> enumerable = configurationDao.gameDatascriptDao.GetDataServantPieceStoreProducts ();
			foreach (DataServantPieceStoreProduct data in enumerable)
			{
				if (!datasByProductSlot.ContainsKey(data.productSlot))
				{
					datasByProductSlot.Add(data.productSlot, new ServantPieceStoreProduct());
				}
				datasByProductSlot[data.productSlot].Add(data);
			    datas.Add(data.generalTypeCode, data);
			}
		}
	}

	/// <summary>
	/// Candidate products for one slot, kept in load order.
	/// </summary>
	class ServantPieceStoreProduct 
	{
        IList<DataServantPieceStoreProduct> dataServantPieceStoreProducts = new List<DataServantPieceStoreProduct>();

        /// <summary>
        /// Builds a new array of the candidates whose itemTypeCode is not in the exclusion list,
        /// keeping load order; an empty list keeps every candidate.
        /// </summary>
        public DataServantPieceStoreProduct[] GetDataServantPieceStoreProducts(IList<int> exceptProductList)
        {
            IList<DataServantPieceStoreProduct> data = new List<DataServantPieceStoreProduct>();
            foreach (DataServantPieceStoreProduct dataProduct in dataServantPieceStoreProducts) {
                bool excepted = false;

                foreach (int productItemTypeCode in exceptProductList) {
                    if (dataProduct.itemTypeCode == productItemTypeCode) {
                        excepted = true;
                        break;
                    }
                }

                if (!excepted) {
                    data.Add (dataProduct);
                }
            }

            return data.ToArray();
        }

        /// <summary>
        /// No duplicate check; adding the same product twice gives it double weight in the draw.
        /// </summary>
        public void Add(DataServantPieceStoreProduct dataServantPieceStoreProduct)
        {
            dataServantPieceStoreProducts.Add(dataServantPieceStoreProduct);
        }
	}
}
