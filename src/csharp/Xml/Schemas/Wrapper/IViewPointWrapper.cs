/*
 * Viewpoint entry with a read-only Guid and deleted flag, and settable viewpoint and snapshot
 * paths.
 */
namespace weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper
{
    public interface IViewPointWrapper
    {
        string Guid { get; }
        string ViewPointPath { get; set; }
        string SnapshotPath { get; set; }
        bool IsDeleted { get; }
    }
}
