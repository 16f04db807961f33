/*
 * Declared for the snapshot side of the REST protocol, which has no members yet.
 */
namespace weldavik.format.external.bcf.protocol.rest.interfaces
{
    public interface ISnapshotAdapter
    {
    }
}
