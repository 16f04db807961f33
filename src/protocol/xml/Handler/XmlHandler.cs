/*
 * Reads a project from an XML directory, reads extensions and writes a project back to disk,
 * passing each step's outcome through DoExceptionHandling. AddProject runs ExecuteAddProject
 * first. Only when the source is a plain directory does it then write the extension schema,
 * markup, visualisation info, version and project, in that order, stopping at the first failed
 * step. UpdateProject accepts only the project instance held in the project field, refreshes its
 * extensions file and then goes through AddProject.
 */
using System;
using System.IO;
using weldavik.bridge.format.external.bcf.workflow;
using weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper;
using weldavik.format.external.bcf.protocol.xml.dto;
using weldavik.format.external.bcf.protocol.xml.exceptions;
using weldavik.format.external.bcf.protocol.xml.handler;
using weldavik.format.external.bcf.protocol.xml.interfaces;
using weldavik.format.external.bcf.protocol.xml.messaging;

namespace weldavik.format.external.bcf.protocol.xml.Handler
{
    public partial class XmlHandler : IXmlHandler
    {
        #region private
        /// <summary>
        /// UpdateProject compares incoming DTOs against this field's Result, and while the field is
        /// null it rejects every update.
        /// </summary>
        private ResultDTO<ProjectDTO> project = null;
        #endregion private

        #region IXmlHandler implementation
        public ResultDTO<ProjectDTO> GetProject(string lookupDirectory, WorkflowHandlerNetInterface workflowHandler)
        {
            ResultDTO<ProjectDTO> result = DoExceptionHandling(ExecuteGetProjectFromXml(lookupDirectory, workflowHandler));
            // Projects loaded this way are flagged read-only, which UpdateProject later refuses.
            result.Result.IsReadOnly = true;
            return result;
        }

        public ResultDTO<ProjectExtensionsDTO> GetExtensions(string fileOrPath)
        {
            return DoExceptionHandling(ExecuteGetExtensions(fileOrPath));
        }

        public ResultDTO<ProjectDTO> AddProject(ProjectDTO projectDTO, string bcfExtensionsPath, string initialLookupDirectory, WorkflowHandlerNetInterface workflowHandler)
        {
            ResultDTO<ProjectDTO> result = DoExceptionHandling(ExecuteAddProject(projectDTO, bcfExtensionsPath, workflowHandler));
            if (result.HasError)
                return result;

            string source;
            // A source that exists as a directory and does not end with the XML extension,
            // compared without case, gets a new path from CreatePath. Any other source, such as a
            // path ending in that extension, is kept as it is.
            if (Directory.Exists(projectDTO.Source) && !projectDTO.Source.EndsWith(LookupDirectoryMessages.CONSTANTS.BCFXML_EXTENSION, StringComparison.InvariantCultureIgnoreCase))
            {
                try
                {
                    source = LookupDirectoryMessages.LookUpDirectoryUtils.CreatePath(projectDTO, initialLookupDirectory,
                                                                                     result.Result.ExtensionSchema, false);
                }
                catch (Exception e)
                {
                    // The project name is put in front of the exception message so the error shows
                    // which project failed.
                    result.AddError(new ErrorDTO(ErrorDTO.ErrorType.General, projectDTO.Name + " " + e.Message));
                    return result;
                }

                // Each write runs only if the previous one reported success. On the first failure
                // the method returns early with that failure as an error and leaves Source unchanged.
                if (!DoExceptionHandling(Written(result, projectDTO.Name, () => WriteExtensionSchema(result.Result, bcfExtensionsPath, source))))
                    return result;
                if (!DoExceptionHandling(Written(result, projectDTO.Name, () => WriteMarkup(projectDTO))))
                    return result;
                if (!DoExceptionHandling(Written(result, projectDTO.Name, () => WriteVisualizationInfo(projectDTO))))
                    return result;
                if (!DoExceptionHandling(Written(result, projectDTO.Name, () => WriteBcfVersion(source))))
                    return result;
                if (!DoExceptionHandling(Written(result, projectDTO.Name, () => WriteProject(result.Result, source))))
                    return result;
            }
            else
            {
                source = projectDTO.Source;
            }

            // Source becomes the new path in the directory case and the original source otherwise.
            result.Result.Source = source;

            return result;
        }

        public ResultDTO<ProjectDTO> UpdateProject(ProjectDTO projectDTO, WorkflowHandlerNetInterface workflowHandler)
        {
            ResultDTO<ProjectDTO> result = new ResultDTO<ProjectDTO>();

            if (projectDTO.IsReadOnly)
            {
                result.AddError(new ErrorDTO(ErrorDTO.ErrorType.Xml,
                                             XmlHandlerMessages.ExceptionMessages.XML_HANDLER_EXCEPTION_IS_READONLY));
                return result;
            }

            // ProjectDTO does not override Equals, so this is a reference comparison: only the
            // same instance held in project passes.
            if (this.project == null || !this.project.Result.Equals(projectDTO))
            {
                result.AddError(new ErrorDTO(ErrorDTO.ErrorType.Xml,
                                             XmlHandlerMessages.ExceptionMessages.XML_HANDLER_EXCEPTION_WRONG_PROJECT));
                return result;
            }

            // The extensions file path is Source and EXTENSIONS_FILENAME concatenated, with no
            // separator added. A failed refresh is returned as an error before AddProject runs.
            if (!DoExceptionHandling(Written(result, projectDTO.Name, () => ProjectParser.ParseExtensionsDTOToWrapper(projectDTO, project.Result.Source + LookupDirectoryMessages.CONSTANTS.EXTENSIONS_FILENAME))))
                return result;

            // The held project's extensions file is reused, and the DTO's own Source serves as the
            // lookup directory for AddProject.
            return this.AddProject(projectDTO, project.Result.Source + LookupDirectoryMessages.CONSTANTS.EXTENSIONS_FILENAME, projectDTO.Source, workflowHandler);
        }

        public void CloseProject()
        {
        }
        #endregion IXmlHandler
    }
}
