/*
 * Handles the project document list for format version 2.1, working directly on XML with
 * XmlDocument rather than a serialised type. CopyDocuments starts from
 * Constants.DefaultDocumentsContent and copies each file into the document reference folder under
 * the temporary path. For each file it appends one element with the file name and a new GUID, then
 * writes the XML. ParseProjectDirectory finds the first such file that has entries and builds
 * DocumentDTO objects whose paths point into the project's document reference folder.
 */
using System;
using System.IO;
using weldavik.bridge.format.external.bcf.enums;
using weldavik.bridge.format.external.bcf.workflow;
using weldavik.format.external.bcf.csharp.Xml.Handler;
using weldavik.format.external.bcf.csharp.Xml.Schemas.Enums;
using weldavik.format.external.bcf.protocol.xml.dto;
using weldavik.format.external.bcf.protocol.xml.handler.v21;
using weldavik.format.external.bcf.protocol.xml.interfaces;
using weldavik.format.external.bcf.protocol.xml.messaging;
using weldavik.format.external.bcf.protocol.xml.schema;
using weldavik.format.external.bcf.protocol.xml.schema.v21;
using System.Collections.Generic;
using System.Xml;
using weldavik.format.external.bcf.bcfVersionHandling;
using weldavik.format.external.bcf.csharp.Net;

namespace weldavik.format.external.bcf.protocol.xml.handler.v21
{
    public class DocumentHandler21 : IDocumentHandler, IVersionSpecific
    {
        #region IVersionSpecific implementation
        public string Version { get { return BcfVersion.V21; } }
        public bool IsDefault { get { return false; } }
        #endregion IVersionSpecific

        #region public methods
        public void CopyDocuments(IList<string> projectDocumentsFQN, string tempPath, string bcfVersion)
        {
            XmlDocument documentsContainer = new XmlDocument();
            documentsContainer.LoadXml(Constants.DefaultDocumentsContent);

            // The XPath selects the documents element directly under the root, whatever the root
            // is named, and new document elements are appended to it.
            XmlNode mainNode = documentsContainer.SelectSingleNode(string.Format("*/{0}", Elements._documents));
            foreach (string documentPath in projectDocumentsFQN)
            {
                FileInfo projectDocument = new FileInfo(documentPath);
                string fullDocumentPath = FileUtil.BuildDocRefPath(tempPath, projectDocument.Name);
                // Overwrite is on, so a repeated file name replaces the earlier copy, while each
                // occurrence still gets its own element and GUID.
                File.Copy(projectDocument.FullName, fullDocumentPath, true);

                XmlElement documentNode = documentsContainer.CreateElement(Elements._document);
                documentNode.SetAttribute(Attributes._filename, projectDocument.Name);
                documentNode.SetAttribute(Attributes._guid, Guid.NewGuid().ToString());
                mainNode.AppendChild(documentNode);
            }
            // The XML is written as InnerXml through Constants.Encoding, to tempPath, the
            // separator and the documents extension joined as text.
            File.WriteAllBytes(tempPath + FileUtil.PathSeperator + csharp.Constants.DOCUMENTS_EXTENSION, Constants.Encoding.GetBytes(documentsContainer.InnerXml));
        }

        public ResultDTO<IList<DocumentDTO>> ParseProjectDirectory(string projectDirectory, WorkflowHandlerNetInterface workflowHandler, string bcfVersion)
        {
            ResultDTO<IList<DocumentDTO>> result = new ResultDTO<IList<DocumentDTO>>(new List<DocumentDTO>());

            // A missing directory yields an empty list with no error.
            if (!Directory.Exists(projectDirectory))
                return result;

            IList<string> files = FileUtil.EnumerateAllFiles(projectDirectory);
            foreach (string file in files)
            {
                try
                {
                    if (file.ToLower().EndsWith(csharp.Constants.DOCUMENTS_EXTENSION))
                    {
                        XmlDocument xmlDoc = new XmlDocument();
                        // Setting XmlResolver to null stops the loader from fetching external
                        // resources, such as DTDs, that the file refers to.
                        xmlDoc.XmlResolver = null;
                        xmlDoc.Load(file);
                        XmlNodeList documentNodes = xmlDoc.SelectNodes(string.Format("*/{0}/{1}", Elements._documents, Elements._document));
                        if (documentNodes.Count == 0)
                            continue;

                        IList<DocumentDTO> documentDTOs = new List<DocumentDTO>();
                        foreach (XmlNode node in documentNodes)
                        {
                            try
                            {
                                // The GUID is parsed and printed again, so
                                // {3F2504E0-4F89-11D3-9A0C-0305E82C3301} is stored as
                                // 3f2504e0-4f89-11d3-9a0c-0305e82c3301. The path joins
                                // projectDirectory, DOC_REFERENCE_FOLDERNAME and the filename
                                // attribute.
                                documentDTOs.Add(new DocumentDTO(
                                    new Guid(node.Attributes[Attributes._guid].Value).ToString(),
                                    Path.Combine(projectDirectory, DocumentEnum.DOC_REFERENCE_FOLDERNAME, node.Attributes[Attributes._filename].Value)));
                            }
                            catch (Exception e)
                            {
                                // A node with a missing or malformed attribute is skipped, and the
                                // other nodes still load. Every such failure shares one message,
                                // so only one error is kept.
                                result.AddError(new ErrorDTO(ErrorDTO.ErrorType.Xml, DocumentHandlerMessages.ExceptionMessages.DOCUMENT_HANDLER_EXCEPTION_PARSE_SINGLE_DOCUMENT, e));
                            }
                        }

                        // The list is taken even if every node failed, and the scan stops at this
                        // file.
                        result.Result = documentDTOs;

                        break;
                    }
                }
                catch (Exception e)
                {
                    result.AddError(new ErrorDTO(ErrorDTO.ErrorType.Xml, DocumentHandlerMessages.ExceptionMessages.DOCUMENT_HANDLER_EXCEPTION_PARSE_DOCUMENT, e));
                }
            }
            return result;
        }
        #endregion public methods
    }
}
