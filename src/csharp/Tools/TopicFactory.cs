/*
 * Converts a topic between its transfer object and a schema topic wrapper. Wrappers are created
 * for the library's default schema version; reading works on any version's wrapper.
 */
using System.Collections.Generic;
using System.Linq;
using weldavik.format.external.bcf.bcfVersionHandling;
using weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper;
using weldavik.format.external.bcf.protocol.xml.dto;

namespace weldavik.format.external.bcf.csharp.Tools
{
    public static class TopicFactory
    {
        public static ITopicWrapper CreateTopic(TopicDTO dto)
        {
            // The wrapper always uses the library's default schema version, whatever version the
            // DTO came from.
            var factory = new WrapperFactory { Version = VersionInfo.__INTERNAL_DEFAULT_SCHEMA_VERSION };
            // The deleted flag is given to the factory when the wrapper is created; it is not set
            // afterwards.
            ITopicWrapper topic = factory.CreateTopic(dto.IsDeleted);
            topic.Guid = dto.Id;
            topic.Title = dto.Title;
            topic.Description = dto.Description;
            topic.TopicType = dto.Type;
            topic.TopicStatus = dto.Status;
            topic.CreationDate = dto.CreationDate;
            topic.CreationAuthor = dto.CreationAuthor;
            topic.AssignedTo = dto.AssignedTo;
            topic.Stage = dto.Stage;
            topic.Priority = dto.Priority;
            // Null label and link lists stay null here. CreateTopicDTO turns null back into empty
            // lists, so after a round trip a topic has empty lists where it had null.
            topic.Labels = dto.Labels?.ToArray();
            topic.ReferenceLink = dto.ReferenceLinks?.ToArray();
            // The Specified flag records whether the optional date exists, and the date falls back
            // to default(DateTime). So a null DueDate becomes false plus DateTime.MinValue, and
            // the same holds for ModifiedDate.
            topic.DueDateSpecified = dto.DueDate.HasValue;
            topic.DueDate = dto.DueDate.GetValueOrDefault();
            topic.ModifiedDateSpecified = dto.ModifiedDate.HasValue;
            topic.ModifiedDate = dto.ModifiedDate.GetValueOrDefault();
            topic.ModifiedAuthor = dto.ModifiedAuthor;
            // Each reference becomes a new wrapper from the same factory, so it has the same
            // schema version as the topic.
            topic.DocumentReference = dto.DocumentReferences?
                .Select(d => factory.CreateDocumentReference(d.Id, d.Description, d.IsExternal, d.Reference)).ToArray();
            return topic;
        }

        /// <summary>
        /// Comments and viewpoints are not part of the topic wrapper; the lists start empty.
        /// </summary>
        public static TopicDTO CreateTopicDTO(ITopicWrapper topic)
        {
            // This is the reverse of CreateTopic. A date whose Specified flag is false comes back
            // as null, even if the wrapper holds a date. Null label and link arrays become empty
            // lists. A null reference array gives an empty list, and null entries in the array are
            // dropped.
            return new TopicDTO
            {
                Id = topic.Guid,
                Title = topic.Title,
                Description = topic.Description,
                Type = topic.TopicType,
                Status = topic.TopicStatus,
                CreationDate = topic.CreationDate,
                CreationAuthor = topic.CreationAuthor,
                AssignedTo = topic.AssignedTo,
                Stage = topic.Stage,
                Priority = topic.Priority,
                Labels = topic.Labels?.ToList() ?? new List<string>(),
                ReferenceLinks = topic.ReferenceLink?.ToList() ?? new List<string>(),
                DueDate = topic.DueDateSpecified ? topic.DueDate : (System.DateTime?)null,
                ModifiedDate = topic.ModifiedDateSpecified ? topic.ModifiedDate : (System.DateTime?)null,
                ModifiedAuthor = topic.ModifiedAuthor,
                IsDeleted = topic.IsDeleted,
                Comments = new List<CommentDTO>(),
                ViewPoints = new List<ViewPointDTO>(),
                DocumentReferences = (topic.DocumentReference ?? new IDocumentReferenceWrapper[0]).Where(d => d != null)
                    .Select(d => new DocumentReferenceDTO { Id = d.Guid, Description = d.Description, IsExternal = d.IsExternal, Reference = d.Reference }).ToList()
            };
        }
    }
}
