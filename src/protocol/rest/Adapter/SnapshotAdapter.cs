/*
 * Declares SnapshotAdapter as an ISnapshotAdapter implementation that adds no members of its own.
 */
using ClrLib.Rest;
using weldavik.format.external.bcf.protocol.rest.interfaces;
using ClrLib.Rest.V2;
using weldavik.format.bcf.v2;
namespace weldavik.format.external.bcf.protocol.rest.Adapter
{
    public class SnapshotAdapter : ISnapshotAdapter
    {
    }
}
