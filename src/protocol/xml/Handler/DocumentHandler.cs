/*
 * Version-neutral document handler that forwards each call unchanged, with the same version
 * string, to the implementation GetBodyFor returns for that version.
 */
using System.Collections.Generic;
using weldavik.bridge.format.external.bcf.workflow;
using weldavik.format.external.bcf.bcfVersionHandling;
using weldavik.format.external.bcf.protocol.xml.dto;
using weldavik.format.external.bcf.protocol.xml.interfaces;

namespace weldavik.format.external.bcf.protocol.xml.handler
{
    public class DocumentHandler : VersionSpecificSelector, IDocumentHandler
    {
        public DocumentHandler()
        {
            m_versionSpecific = new List<IVersionSpecific> { new v21.DocumentHandler21(), new v30.DocumentHandler30() };
        }

        private IDocumentHandler GetBodyFor(string bcfVersion)
        {
            return (IDocumentHandler)GetVersionSpecific(bcfVersion);
        }

        #region IDocumentHandler implementation
        public void CopyDocuments(IList<string> projectDocumentsFQN, string tempPath, string bcfVersion)
        {
            GetBodyFor(bcfVersion).CopyDocuments(projectDocumentsFQN, tempPath, bcfVersion);
        }

        public ResultDTO<IList<DocumentDTO>> ParseProjectDirectory(string projectDirectory, WorkflowHandlerNetInterface workflowHandler, string bcfVersion)
        {
            return GetBodyFor(bcfVersion).ParseProjectDirectory(projectDirectory, workflowHandler, bcfVersion);
        }
        #endregion IDocumentHandler
    }
}
