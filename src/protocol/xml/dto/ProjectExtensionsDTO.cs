using System.Collections.Generic;

namespace weldavik.format.external.bcf.protocol.xml.dto
{
    /// <summary>
    /// Represents the bcf extensions.
    /// </summary>
    public class ProjectExtensionsDTO
    {
        /// <summary>The list of available Topictypes</summary>
        public IList<string> TopicTypes { get; set; }

        /// <summary>The list of available TopicStatuses</summary>
        public IList<string> TopicStatuses { get; set; }

        /// <summary>The list of available Topiclabels</summary>
        public IList<string> TopicLabels { get; set; }

        /// <summary>The list of available SnippetTypes</summary>
        public IList<string> SnippetTypes { get; set; }

        /// <summary>The list of available Prioritys</summary>
        public IList<string> Priorities { get; set; }

        /// <summary>The list of available registered Username</summary>
        public IList<string> UserIdTypes { get; set; }

        /// <summary>
        /// The list of available project development stages. I,e Design phase, Construction phase, 
        /// prefabrication phase, commissioning stage, handover stage, punch list stage and "as-built" stage.
        /// </summary>
        public IList<string> Stages { get; set; }
    }
}
