/*
 * Copies project documents into a BCF folder and reads the documents list back, per BCF version.
 */
using System.Collections.Generic;
using weldavik.bridge.format.external.bcf.workflow;
using weldavik.format.external.bcf.protocol.xml.dto;

namespace weldavik.format.external.bcf.protocol.xml.interfaces
{
    public interface IDocumentHandler
    {
        void CopyDocuments(IList<string> projectDocumentsFQN, string tempPath, string bcfVersion);
        ResultDTO<IList<DocumentDTO>> ParseProjectDirectory(string projectDirectory, WorkflowHandlerNetInterface workflowHandler, string bcfVersion);
    }
}
