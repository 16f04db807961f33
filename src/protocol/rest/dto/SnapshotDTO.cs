/*
 * Carries one snapshot's raw bytes, tagged with the BCF version.
 */
namespace weldavik.format.external.bcf.protocol.rest.dto
{
    public class SnapshotDTO: AbstractBcfDTO
    {
        public SnapshotDTO(string bcfVersion) : base(bcfVersion)
        {
        }
        public byte[] Snapshot { get; set; }
    }
}
