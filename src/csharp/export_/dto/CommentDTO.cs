/*
 * Comment data for the Excel export. The exporter reads only Comment, and joins each topic's
 * comments into one cell.
 */
namespace weldavik.format.external.bcf.csharp.export_.dto
{
    using System;

    /// <summary>
    /// Data class used for Excel book export.
    /// </summary>
    public class CommentDTO
    {
        public string Id { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreationAuthor { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string ModificationAuthor { get; set; }
        public string Comment { get; set; }
    }
}
