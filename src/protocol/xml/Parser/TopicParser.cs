/*
 * Converts between topic transfer objects and schema topic wrappers through TopicFactory, one
 * topic at a time or a whole list. It also decides whether a file path belongs to a topic folder
 * of an extracted archive. IsBcfRelatedFile accepts only a path made of the root, a GUID-named
 * folder and one file, and both names must pass BCFInputChecker.
 */
using System;
using weldavik.format.external.bcf.csharp.Tools;
using weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper;
using weldavik.format.external.bcf.protocol.xml.dto;
using weldavik.format.external.bcf.protocol.xml.interfaces;
using weldavik.format.external.bcf.protocol.xml.messaging;
using System.Collections.Generic;

namespace weldavik.format.external.bcf.protocol.xml.Parser
{
    public class TopicParser : ITopicParser
    {
        #region ITopicParser implementation
        /// <summary>
        /// Builds a new list in input order. An empty list gives an empty result, and a null list
        /// throws from the foreach.
        /// </summary>
        public IList<ITopicWrapper> ParseManyTopicDTOs(IList<TopicDTO> topicDTOs)
        {
            List<ITopicWrapper> result = new List<ITopicWrapper>();

            foreach (TopicDTO dto in topicDTOs)
            {
                result.Add(ParseTopicDTO(dto));
            }

            return result;
        }

        public ITopicWrapper ParseTopicDTO(TopicDTO topicDTO)
        {
            return TopicFactory.CreateTopic(topicDTO);
        }

        public TopicDTO ParseSchemaTopic(ITopicWrapper schemaTopic)
        {
            return TopicFactory.CreateTopicDTO(schemaTopic);
        }

        public bool IsBcfRelatedFile(string topicRootDirectory, string fullQualifiedFileName)
        {
            if (string.IsNullOrEmpty(fullQualifiedFileName))
                throw new Exception(TopicParserMessages.ExceptionMessages.TOPIC_PARSER_EXCEPTION_TOPICFILENAME_NULL);

            // remove Root Directory
            fullQualifiedFileName = fullQualifiedFileName.Replace(topicRootDirectory, "");
            // Example with root /bcf and separator /:
            // /bcf/3f2504e0-4f89-11d3-9a0c-0305e82c3301/markup.bcf becomes
            // /3f2504e0-4f89-11d3-9a0c-0305e82c3301/markup.bcf. That splits into an empty part,
            // the folder name and the file name, so exactly three parts means one folder level
            // below the root.
            string[] pathParts = fullQualifiedFileName.Split(System.IO.Path.DirectorySeparatorChar);
            if (pathParts.Length != 3)
                return false;

            // A non-empty string from the checker means the name was rejected, so the path is not
            // treated as topic data.
            string whatISNotValid = BCFInputChecker.Vaild(pathParts[1]);
            if (!string.IsNullOrEmpty(whatISNotValid))
                return false;
            whatISNotValid = BCFInputChecker.Vaild(pathParts[2]);
            if (!string.IsNullOrEmpty(whatISNotValid))
                return false;

            // Each brace is optional on its own and hex digits may be either case, so
            // 3f2504e0-4f89-11d3-9a0c-0305e82c3301 matches with or without braces.
            string guidPattern = @"^\{?[0-9a-fA-F]{8}-([0-9a-fA-F]{4}-){3}[0-9a-fA-F]{12}\}?$";

            return System.Text.RegularExpressions.Regex.IsMatch(pathParts[1], guidPattern);
        }
        #endregion
    }
}
