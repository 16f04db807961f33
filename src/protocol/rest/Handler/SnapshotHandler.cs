/*
 * Declares the snapshot handler, which inherits the shared abstract handler and implements the
 * snapshot handler interface without adding members.
 */
using weldavik.format.external.bcf.protocol.rest.dto;
using weldavik.format.external.bcf.protocol.rest.interfaces;
using weldavik.format.external.bcf.protocol.rest.restclient;

namespace weldavik.format.external.bcf.protocol.rest.Handler
{
    public class SnapshotHandler: AbstractHandler, ISnapshotHandler
    {
    }
}
