/*
 * Project data for the Excel export. Name and Source fill the header rows and the file name, and
 * each topic fills one row.
 */
namespace weldavik.format.external.bcf.csharp.export_.dto
{
    using System.Collections.Generic;

    /// <summary>
    /// Data class used for Excel book export.
    /// </summary>
    public class ProjectDTO
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Source { get; set; }
        public IList<TopicDTO> Topics { get; set; }
    }
}
