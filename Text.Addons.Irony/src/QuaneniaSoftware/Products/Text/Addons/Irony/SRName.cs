/*
 * Resource string names; each member's ToString() is the key SR looks up.
 */
namespace QuaneniaSoftware.Products.Text.Addons.Irony
{
	public enum SRName
	{

		ExNotSupportedByImplementation,

		ExTextSnapshotRangeDeleted,

		ExTextSnapshotRequiresCodeDocument
	}
}
