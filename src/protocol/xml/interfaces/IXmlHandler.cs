/*
 * Reads and writes BCF projects kept as unzipped folders.
 */
using weldavik.bridge.format.external.bcf.workflow;
using weldavik.format.external.bcf.protocol.xml.dto;

namespace weldavik.format.external.bcf.protocol.xml.interfaces
{
    public interface IXmlHandler
    {
        /// <summary>
        /// Reading a folder this way needs bcf.version in it. Without that file, ReadProject
        /// reports a not-BCF error.
        /// </summary>
        ResultDTO<ProjectDTO> GetProject(string lookupDirectory, WorkflowHandlerNetInterface workflowHandler);
        /// <summary>
        /// ExecuteGetExtensions, which has the same shape, accepts either a project folder or the
        /// extensions file itself.
        /// </summary>
        ResultDTO<ProjectExtensionsDTO> GetExtensions(string fileOrPath);
        /// <summary>
        /// ExecuteAddProject, which has the same first two parameters, rejects a DTO without a Name
        /// or Source.
        /// </summary>
        ResultDTO<ProjectDTO> AddProject(ProjectDTO projectDTO, string bcfExtensionsPath, string initialLookupDirectory, WorkflowHandlerNetInterface workflowHandler);
        ResultDTO<ProjectDTO> UpdateProject(ProjectDTO projectDTO, WorkflowHandlerNetInterface workflowHandler);
        void CloseProject();
    }
}
