/*
 * Public entry points for reading and writing archive-based projects. GetProjectFromBcfZip,
 * GetExtensions, AddBcfZip and UpdateBcfZip each call the matching Execute method with their
 * arguments and return its outcome after DoExceptionHandling. Disposal runs
 * UnlockCurrentlyLockedBcfFile, which returns at once here, and DeleteTempDir, which deletes the
 * folders that archives were read into.
 * ShowCreateBcfFileDialog likewise returns false at once.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using weldavik.bridge.format.external.bcf.enums;
using weldavik.bridge.format.external.bcf.workflow;
using weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper;
using weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper.bcf30;
using weldavik.format.external.bcf.protocol.exceptions;
using weldavik.format.external.bcf.protocol.xml.dto;
using weldavik.format.external.bcf.protocol.xml.exceptions;
using weldavik.format.external.bcf.protocol.xml.handler;
using weldavik.format.external.bcf.protocol.xml.interfaces;
using weldavik.format.external.bcf.protocol.xml.messaging;
using ZipHelper = weldavik.format.external.bcf.csharp.Net.ZipHelper;
using System.Collections.Generic;
using weldavik.format.external.bcf.bcfVersionHandling;
using weldavik.format.external.bcf.csharp.Tools;

namespace weldavik.format.external.bcf.protocol.xml.Handler
{
    public partial class BcfZipHandler : IBcfZipHandler, IDisposable
    {
        #region private classes
        /// <summary>
        /// UTF-8 encoder whose GetBytes(string) turns every platform directory separator into
        /// BCFZIP_PATH_SEPARATOR before encoding, so a relative name such as docs plus a file name
        /// is written with the archive separator. Other GetBytes overloads are inherited unchanged.
        /// </summary>
        private class ForwardSlashPathsEncoder : UTF8Encoding
        {
            public override byte[] GetBytes(string s)
            {
                return base.GetBytes(s.Replace(Path.DirectorySeparatorChar, Constants.BCFZIP_PATH_SEPARATOR));
            }
        }
        #endregion

        #region IBcfZipHandler implementation
        public ResultDTO<ProjectDTO> GetProjectFromBcfZip(
            string initialLookupDirectory,
            WorkflowHandlerNetInterface workflowHandler)
        {
            return DoExceptionHandling(ExecuteGetProjectFromBcfZip(initialLookupDirectory, workflowHandler));
        }

        public ResultDTO<ProjectExtensionsDTO> GetExtensions(string extensionsFileOrPath)
        {
            return DoExceptionHandling(ExecuteGetExtensions(extensionsFileOrPath));
        }

        /// <summary>
        /// Always returns false; no dialog is shown.
        /// </summary>
        public bool ShowCreateBcfFileDialog(string initialLookupDirectory)
        {
            return false;
        }

        public ResultDTO<ProjectDTO> AddBcfZip(
            IProjectWrapper schemaProject,
            IList<Tuple<IMarkupWrapper, IList<IVisualizationInfoWrapper>>> schemaTopics,
            IList<string> projectDocumentsFQN,
            string bcfExtensionsFileOrPath,
            WorkflowHandlerNetInterface workflowHandler)
        {
            return DoExceptionHandling(
                ExecuteAddBcfZip(
                    schemaProject,
                    schemaTopics,
                    projectDocumentsFQN,
                    bcfExtensionsFileOrPath,
                    workflowHandler
                    ));
        }

        public ResultDTO<ProjectDTO> UpdateBcfZip(
            IProjectWrapper schemaProject,
            IList<Tuple<IMarkupWrapper, IList<IVisualizationInfoWrapper>>> schemaTopics,
            IList<string> projectDocumentsFQN,
            ProjectDTO projectDTO,
            string bcfZipSource,
            WorkflowHandlerNetInterface workflowHandler)
        {
            return DoExceptionHandling(
                ExecuteUpdateBcfZip(
                    schemaProject,
                    schemaTopics,
                    projectDocumentsFQN,
                    projectDTO,
                    bcfZipSource,
                    workflowHandler));
        }

        public void UnlockCurrentlyLockedBcfFile()
        {
        }

        public void DeleteTempDir()
        {
            foreach (string directory in m_readDirectories.Where(Directory.Exists))
                Directory.Delete(directory, true);
            m_readDirectories.Clear();
        }

        #endregion IBcfZipHandler

        #region IDisposable implementation
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the disposing path does any work. A call with false, as the standard pattern uses
        /// from a finalizer, does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                UnlockCurrentlyLockedBcfFile();
                DeleteTempDir();
            }
        }
        #endregion IDisposable
    }
}
