/*
 * Carries one comment on a topic: its text, creation date and author, a nullable modification date
 * with its author, the parent topic object, viewpoint and reply-to comment identifiers, and a list
 * of comment actions.
 */
using System;
using System.Collections.Generic;

namespace weldavik.format.external.bcf.protocol.rest.dto
{
    public class CommentDTO: AbstractBcfDTO
    {
        public CommentDTO(string bcfVersion): base(bcfVersion) {}
        public string Id { get; set; }
        public TopicDTO ParentTopic { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreationAuthor { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string ModificationAuthor { get; set; }
        public string Comment { get; set; }
        public string ViewPointId { get; set; }
        public string ReplyToCommentId { get; set; }
        public IList<CommentActionDTO> Actions { get; set; }
    }
}
