/*
 * Handles the project document list for format version 3.0 and reports itself as the default
 * implementation. CopyDocuments copies each given file into the document reference folder under a
 * temporary path, then writes one serialised DocumentList that describes them.
 * ParseProjectDirectory scans a directory for such a list file and turns its entries into
 * DocumentDTO objects through DocumentParser30, each naming its file in the document reference
 * folder.
 */
using System;
using System.IO;
using weldavik.bridge.format.external.bcf.enums;
using weldavik.bridge.format.external.bcf.workflow;
using weldavik.format.external.bcf.protocol.xml.dto;
using weldavik.format.external.bcf.protocol.xml.handler.v30;
using weldavik.format.external.bcf.protocol.xml.interfaces;
using weldavik.format.external.bcf.protocol.xml.messaging;
using weldavik.format.external.bcf.protocol.xml.Parser.v30;
using weldavik.format.external.bcf.protocol.xml.schema;
using weldavik.format.external.bcf.protocol.xml.schema.v30;
using System.Collections.Generic;
using weldavik.format.external.bcf.bcfVersionHandling;
using weldavik.format.external.bcf.csharp.Net;
using weldavik.format.external.bcf.csharp.Xml.Schemas.Enums;

namespace weldavik.format.external.bcf.protocol.xml.handler.v30
{
    public class DocumentHandler30 : IDocumentHandler, IVersionSpecific
    {
        #region IVersionSpecific implementation
        public string Version { get { return BcfVersion.V30; } }

        public bool IsDefault { get { return true; } }
        #endregion IVersionSpecific

        #region public methods
        public void CopyDocuments(IList<string> projectDocumentsFQN, string tempPath, string bcfVersion)
        {
            string fileContent;
            DocumentList documentContainer = new DocumentList();

            foreach (string documentPath in projectDocumentsFQN)
            {
                FileInfo projectDocument = new FileInfo(documentPath);
                string fullDocumentPath = FileUtil.BuildDocRefPath(tempPath, projectDocument.Name);
                // Overwrite is on, so a file with the same name already at the target is replaced.
                // That includes an earlier entry of this same list with a duplicate name, and both
                // entries stay in the list.
                File.Copy(projectDocument.FullName, fullDocumentPath, true);
                // Each call creates fresh GUIDs, so copying the same files twice gives them
                // different ids. The folder is stored as a slash followed by the bare file name.
                documentContainer.Add(new Document
                {
                    Folder = FileSystemString.CreateFileSystemString("/" + projectDocument.Name),
                    Guid = Guid.NewGuid()
                });
            }

            XmlSerializerHelper.CreateXmlFromIXmlSerializeable<DocumentList>(documentContainer, out fileContent);
            // The target is tempPath, the separator and the documents extension joined as text.
            File.WriteAllBytes(tempPath + FileUtil.PathSeperator + weldavik.format.external.bcf.csharp.Constants.DOCUMENTS_EXTENSION, Constants.Encoding.GetBytes(fileContent));
        }

        public ResultDTO<IList<DocumentDTO>> ParseProjectDirectory(string projectDirectory, WorkflowHandlerNetInterface workflowHandler, string bcfVersion)
        {
            ResultDTO<IList<DocumentDTO>> result = new ResultDTO<IList<DocumentDTO>>(new List<DocumentDTO>());

            IList<string> files = FileUtil.EnumerateAllFiles(projectDirectory);

            foreach (string file in files)
            {
                try
                {
                    // Case is ignored by lower-casing the file name before it is compared with
                    // DOCUMENTS_EXTENSION.
                    if (file.ToLower().EndsWith(weldavik.format.external.bcf.csharp.Constants.DOCUMENTS_EXTENSION))
                    {
                        string content = File.ReadAllText(file);

                        var documents = XmlSerializerHelper.CreateObjectFromXmlString(typeof(DocumentList), content) as DocumentList;

                        // A file that does not deserialise to a DocumentList, or holds no entries,
                        // is skipped and the scan moves on to the next file.
                        if (documents == null || documents.Count == 0)
                            continue;

                        IList<DocumentDTO> documentDTOs = new List<DocumentDTO>();

                        if (documents != null && documents.Count > 0)
                        {
                            IDocumentParser30 parser = new DocumentParser30();

                            // The file name is joined to projectDirectory and DOC_REFERENCE_FOLDERNAME,
                            // where CopyDocuments puts the file.
                            foreach (Document document in documents)
                                documentDTOs.Add(new DocumentDTO(parser.ToDocumentDTO(document).Id,
                                    Path.Combine(projectDirectory, DocumentEnum.DOC_REFERENCE_FOLDERNAME, document.Folder.ToFileNameString())));
                        }

                        result.Result = documentDTOs;

                        // The first non-empty list wins, and later matching files are not read.
                        break;
                    }
                }
                catch (Exception e)
                {
                    // A failure on one file is recorded and the scan continues. ResultDTO drops
                    // repeated messages, so several failing files leave a single error.
                    result.AddError(new ErrorDTO(ErrorDTO.ErrorType.Xml, DocumentHandlerMessages.ExceptionMessages.DOCUMENT_HANDLER_EXCEPTION_PARSE_DOCUMENT, e));
                }
            }
            return result;
        }
        #endregion public methods
    }
}
