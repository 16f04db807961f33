/*
 * Describes a selectable server, with its identifier, address and BCF version all set by the
 * constructor and read-only afterwards.
 */
namespace weldavik.format.external.bcf.protocol.rest.dto
{
    public class AvailableServerDTO: AbstractBcfDTO
    {
        public AvailableServerDTO(string id, string serverUrl, string bcfVersion) : base(bcfVersion)
        {
            Id = id;
            ServerURL = serverUrl;
        }
        public string Id { get;  }
        public string ServerURL { get;  }
    }
}
