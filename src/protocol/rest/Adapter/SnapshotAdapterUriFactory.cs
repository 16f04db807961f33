/*
 * Declares SnapshotAdapterUriFactory as an ISnapshotAdapterUriFactory implementation that adds no
 * members of its own.
 */
using weldavik.format.external.bcf.protocol.rest.interfaces;
using ClrLib.Rest.V2;
using weldavik.format.bcf.v2;

namespace weldavik.format.external.bcf.protocol.rest.Adapter
{
    public class SnapshotAdapterUriFactory : ISnapshotAdapterUriFactory
    {
    }
}
