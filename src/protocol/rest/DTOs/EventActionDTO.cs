/*
 * Describes one event action as a pair of type and value strings.
 */
namespace weldavik.format.external.bcf.protocol.rest.DTOs
{
    public class EventActionDTO
    {
        public string Type { get; set; }
        public string Value { get; set; }
    }
}
