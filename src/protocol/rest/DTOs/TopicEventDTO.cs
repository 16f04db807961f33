/*
 * Records an event on a topic: the topic identifier, the date, the author and a sequence of event
 * actions, each a type and value pair.
 */
using System;
using System.Collections.Generic;
using weldavik.format.external.bcf.protocol.rest.dto;

namespace weldavik.format.external.bcf.protocol.rest.DTOs
{
    public class TopicEventDTO : AbstractBcfDTO
    {
        public string TopicId { get; set; }
        public DateTime Date { get; set; }
        public string Author { get; set; }
        public IEnumerable<EventActionDTO> Events { get; set; }
        public TopicEventDTO(string bcfVersion) : base(bcfVersion)
        { }
    }
}
