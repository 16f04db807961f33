/*
 * Reads and writes BCF archives (.bcf/.bcfzip) and their extensions.
 */
using System;
using System.Collections.Generic;
using weldavik.bridge.format.external.bcf.workflow;
using weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper;
using weldavik.format.external.bcf.protocol.xml.dto;

namespace weldavik.format.external.bcf.protocol.xml.interfaces
{
    public interface IBcfZipHandler
    {
        ResultDTO<ProjectDTO> GetProjectFromBcfZip(string initialLookupDirectory, WorkflowHandlerNetInterface workflowHandler);
        ResultDTO<ProjectExtensionsDTO> GetExtensions(string extensionsFileOrPath);
        bool ShowCreateBcfFileDialog(string initialLookupDirectory);
        /// <summary>
        /// Each tuple pairs one markup wrapper with a list of visualisation info wrappers. The
        /// documents are given as a list of path strings.
        /// </summary>
        ResultDTO<ProjectDTO> AddBcfZip(IProjectWrapper schemaProject, IList<Tuple<IMarkupWrapper, IList<IVisualizationInfoWrapper>>> schemaTopics,
            IList<string> projectDocumentsFQN, string bcfExtensionsFileOrPath, WorkflowHandlerNetInterface workflowHandler);
        /// <summary>
        /// Unlike AddBcfZip, this also takes the project DTO and the path of the existing archive.
        /// </summary>
        ResultDTO<ProjectDTO> UpdateBcfZip(IProjectWrapper schemaProject, IList<Tuple<IMarkupWrapper, IList<IVisualizationInfoWrapper>>> schemaTopics,
            IList<string> projectDocumentsFQN, ProjectDTO projectDTO, string bcfZipSource, WorkflowHandlerNetInterface workflowHandler);
        /// <summary>
        /// This and DeleteTempDir take no arguments, so they act on state the handler keeps between
        /// calls.
        /// </summary>
        void UnlockCurrentlyLockedBcfFile();
        void DeleteTempDir();
    }
}
