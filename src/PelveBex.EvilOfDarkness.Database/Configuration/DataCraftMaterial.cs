/*
 * Material row: craftMaterialGroupId with a materialItemId and its count.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataCraftMaterial
	{
		public int craftMaterialGroupId;
		public int materialItemId;
		public int materialItemCount;
	}
}
