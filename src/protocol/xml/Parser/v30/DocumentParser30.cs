/*
 * Converts between version 3.0 schema Document entries and DocumentDTO objects. The DTO path is
 * the folder's directory part joined to its file name by Path.Combine, and the reverse step wraps
 * a given path with FileSystemString.
 */
using System;
using System.IO;
using weldavik.format.external.bcf.protocol.xml.dto;
using weldavik.format.external.bcf.protocol.xml.schema.v30;

namespace weldavik.format.external.bcf.protocol.xml.Parser.v30
{
    public class DocumentParser30 : IDocumentParser30
    {
        #region parse
        public DocumentDTO ToDocumentDTO(Document document)
        {
            return new DocumentDTO(
                document.Guid.ToString(),
                Path.Combine(document.Folder.ToDirNameString(), document.Folder.ToFileNameString()));
        }

        public Document ToDocument(Guid guid, string filePath)
        {
            return new Document
            {
                Guid = guid,
                Folder = FileSystemString.CreateFileSystemString(filePath)
            };
        }
        #endregion parse
    }
}
