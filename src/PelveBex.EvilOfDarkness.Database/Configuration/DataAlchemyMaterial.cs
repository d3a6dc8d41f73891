/*
 * Material row: alchemyMaterialGroupId plus an item type code and its count.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataAlchemyMaterial
	{
		public int alchemyMaterialGroupId;
		public int materialItemTypeCode;
		public int materialItemCount;
	}
}
