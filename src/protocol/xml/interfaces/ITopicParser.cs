/*
 * Converts topics between transfer objects and schema wrappers.
 */
using System.Collections.Generic;
using weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper;
using weldavik.format.external.bcf.protocol.xml.dto;

namespace weldavik.format.external.bcf.protocol.xml.interfaces
{
    public interface ITopicParser
    {
        IList<ITopicWrapper> ParseManyTopicDTOs(IList<TopicDTO> topicDTOs);
        ITopicWrapper ParseTopicDTO(TopicDTO topicDTO);
        /// <summary>
        /// ReadProject then sets ParentProject, Comments and ViewPoints on the returned topic
        /// itself.
        /// </summary>
        TopicDTO ParseSchemaTopic(ITopicWrapper schemaTopic);
        /// <summary>
        /// ReadProject calls this with the project root and each markup.bcf found at any depth, and
        /// skips files it rejects.
        /// </summary>
        bool IsBcfRelatedFile(string topicRootDirectory, string fullQualifiedFileName);
    }
}
