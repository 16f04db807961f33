/*
 * The working half of BcfZipHandler. An archive is unpacked into a temporary folder and read as a
 * BCF folder by XmlHandler. Writing lays out the BCF folder from the schema wrappers in a
 * temporary folder (bcf.version, project.bcfp, extensions, one folder per topic with markup.bcf,
 * its viewpoint files and snapshots, and the documents) and packs it with the archive separator.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using weldavik.bridge.format.external.bcf.enums;
using weldavik.bridge.format.external.bcf.workflow;
using weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper;
using weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper.v30;
using weldavik.format.external.bcf.protocol.xml.dto;
using weldavik.format.external.bcf.protocol.xml.exceptions;
using weldavik.format.external.bcf.protocol.xml.handler;
using weldavik.format.external.bcf.protocol.xml.messaging;
using ZipHelper = weldavik.format.external.bcf.csharp.Net.ZipHelper;

namespace weldavik.format.external.bcf.protocol.xml.Handler
{
    public partial class BcfZipHandler
    {
        private static T DoExceptionHandling<T>(T result)
        {
            return result;
        }

        /// <summary>
        /// The folders that archives were read into; their documents stay readable until
        /// DeleteTempDir deletes them.
        /// </summary>
        private readonly List<string> m_readDirectories = new List<string>();

        private static string NewTempDirectory()
        {
            // Every call gets a new folder, named bcf- plus a new Guid under the system temp path,
            // so separate reads and writes never share a folder.
            string directory = Path.Combine(Path.GetTempPath(), "bcf-" + Guid.NewGuid());
            Directory.CreateDirectory(directory);
            return directory;
        }

        private ResultDTO<ProjectDTO> ExecuteGetProjectFromBcfZip(string initialLookupDirectory, WorkflowHandlerNetInterface workflowHandler)
        {
            string tempDirectory = NewTempDirectory();
            // The folder is recorded before unpacking, so DeleteTempDir also removes the folders
            // of reads that failed.
            m_readDirectories.Add(tempDirectory);
            ResultDTO<ProjectDTO> result;
            try
            {
                ZipHelper.ExtractZip(initialLookupDirectory, tempDirectory);
                result = XmlHandler.ReadProject(tempDirectory, workflowHandler);
            }
            catch (Exception e)
            {
                // Any exception from unpacking or reading becomes an empty project with one Xml
                // error instead of propagating. Callers therefore have to check HasError.
                result = new ResultDTO<ProjectDTO>(new ProjectDTO { Topics = new List<TopicDTO>(), Documents = new List<DocumentDTO>() });
                result.AddError(new ErrorDTO(ErrorDTO.ErrorType.Xml, e.Message, e));
            }
            // Source is set to the archive path in both cases, never to the temporary folder the
            // project was read from.
            result.Result.Source = initialLookupDirectory;
            return result;
        }

        /// <summary>
        /// Reads the extensions of an archive, a BCF folder or an extensions file.
        /// </summary>
        private ResultDTO<ProjectExtensionsDTO> ExecuteGetExtensions(string extensionsFileOrPath)
        {
            // Only an existing file is opened to check for the zip signature. A folder fails
            // File.Exists first, so it is never opened as a file and XmlHandler reads it in place.
            // A non-zip file is also read directly.
            if (!File.Exists(extensionsFileOrPath) || !IsArchive(extensionsFileOrPath))
                return new XmlHandler().GetExtensions(extensionsFileOrPath);
            string tempDirectory = NewTempDirectory();
            try
            {
                ZipHelper.ExtractZip(extensionsFileOrPath, tempDirectory);
                return new XmlHandler().GetExtensions(tempDirectory);
            }
            finally
            {
                // Nothing from this folder is kept, unlike a project read. It is deleted once the
                // extensions are read, even when reading throws.
                Directory.Delete(tempDirectory, true);
            }
        }

        private static bool IsArchive(string path)
        {
            // The first two bytes are compared with the zip signature letters. An empty file reads
            // -1 and counts as not an archive.
            using (var stream = File.OpenRead(path))
                return stream.ReadByte() == 'P' && stream.ReadByte() == 'K';
        }

        /// <summary>
        /// Writes "{project name}.bcf" in the folder of the extensions file (or in that path, when
        /// it is a folder) and returns the project read back from it.
        /// </summary>
        private ResultDTO<ProjectDTO> ExecuteAddBcfZip(
            IProjectWrapper schemaProject,
            IList<Tuple<IMarkupWrapper, IList<IVisualizationInfoWrapper>>> schemaTopics,
            IList<string> projectDocumentsFQN,
            string bcfExtensionsFileOrPath,
            WorkflowHandlerNetInterface workflowHandler)
        {
            // Example: an extensions file at C:\p\ext.xsd and project name Site give folder C:\p
            // and target C:\p\Site.bcf. A path that does not exist is treated as a file, and its
            // parent folder is used.
            string folder = Directory.Exists(bcfExtensionsFileOrPath) ? bcfExtensionsFileOrPath : Path.GetDirectoryName(Path.GetFullPath(bcfExtensionsFileOrPath));
            string target = Path.Combine(folder, schemaProject.Name + LookupDirectoryMessages.CONSTANTS.BCFXML_EXTENSION);
            string tempDirectory = NewTempDirectory();
            try
            {
                // The extensions file is copied into the archive only when the given path is an
                // existing file. A folder path writes no extensions.
                WriteFolder(tempDirectory, schemaProject, schemaTopics, projectDocumentsFQN, File.Exists(bcfExtensionsFileOrPath) ? bcfExtensionsFileOrPath : null);
                ZipHelper.CreateZip(tempDirectory, target, new ForwardSlashPathsEncoder());
            }
            catch (Exception e)
            {
                // Only Source is set here, unlike the read failure, which sets empty topic and
                // document lists.
                var result = new ResultDTO<ProjectDTO>(new ProjectDTO { Source = target });
                result.AddError(new ErrorDTO(ErrorDTO.ErrorType.Xml, e.Message, e));
                return result;
            }
            finally
            {
                // The temporary folder is removed on success and on failure before anything is
                // returned.
                Directory.Delete(tempDirectory, true);
            }
            // The archive just written is read back, so the caller gets what was actually packed,
            // with any read errors in the result.
            return ExecuteGetProjectFromBcfZip(target, workflowHandler);
        }

        /// <summary>
        /// Unpacks the archive at bcfZipSource, writes the given project, topics and documents over
        /// it (topics not given stay), and packs it again in the same place.
        /// </summary>
        private ResultDTO<ProjectDTO> ExecuteUpdateBcfZip(
            IProjectWrapper schemaProject,
            IList<Tuple<IMarkupWrapper, IList<IVisualizationInfoWrapper>>> schemaTopics,
            IList<string> projectDocumentsFQN,
            ProjectDTO projectDTO,
            string bcfZipSource,
            WorkflowHandlerNetInterface workflowHandler)
        {
            string tempDirectory = NewTempDirectory();
            try
            {
                // A missing archive is thrown as BcfXmlException, so it ends in the same error
                // result as a failure to unpack or write.
                if (!File.Exists(bcfZipSource))
                    throw new BcfXmlException(XmlHandlerMessages.ExceptionMessages.XML_HANDLER_EXCEPTION_NOT_BCF);
                ZipHelper.ExtractZip(bcfZipSource, tempDirectory);
                // No extensions file is passed, so the extensions file from the unpacked archive
                // is kept as it was.
                WriteFolder(tempDirectory, schemaProject, schemaTopics, projectDocumentsFQN, null);
                // CreateZip truncates bcfZipSource with File.Create and rewrites it from the
                // temporary folder.
                ZipHelper.CreateZip(tempDirectory, bcfZipSource, new ForwardSlashPathsEncoder());
            }
            catch (Exception e)
            {
                // On failure the caller's projectDTO is returned with the error attached.
                var result = new ResultDTO<ProjectDTO>(projectDTO);
                result.AddError(new ErrorDTO(ErrorDTO.ErrorType.Xml, e.Message, e));
                return result;
            }
            finally
            {
                Directory.Delete(tempDirectory, true);
            }
            return ExecuteGetProjectFromBcfZip(bcfZipSource, workflowHandler);
        }

        /// <summary>
        /// A snapshot named by a full path is copied into the topic folder under its file name.
        /// </summary>
        private static void WriteFolder(
            string directory,
            IProjectWrapper schemaProject,
            IList<Tuple<IMarkupWrapper, IList<IVisualizationInfoWrapper>>> schemaTopics,
            IList<string> projectDocumentsFQN,
            string extensionsFile)
        {
            // The version follows the project wrapper's type: ProjectWrapper30 writes 3.0 and any
            // other wrapper writes 2.1. One factory of that version then writes every file, so the
            // files match bcf.version.
            string version = schemaProject is ProjectWrapper30 ? BcfVersion.V30 : BcfVersion.V21;
            var factory = new WrapperFactory { Version = version };
            XmlHandler.WriteVersionFile(directory, version);
            if (extensionsFile != null)
            {
                // In 2.1 the project can name its extension schema, and that name becomes the
                // copy's file name. For 3.0, or an empty name, the fixed extensions file name is
                // used. Example: a 2.1 project with ExtensionSchema ext.xsd gets a copy named
                // ext.xsd.
                string extensionsName = version == BcfVersion.V21 && !string.IsNullOrEmpty(schemaProject.ExtensionSchema)
                    ? schemaProject.ExtensionSchema : LookupDirectoryMessages.CONSTANTS.EXTENSIONS_FILENAME;
                File.Copy(extensionsFile, Path.Combine(directory, extensionsName), true);
            }
            factory.SaveProject(schemaProject, Path.Combine(directory, XmlHandler.PROJECT_FILENAME));
            foreach (Tuple<IMarkupWrapper, IList<IVisualizationInfoWrapper>> schemaTopic in schemaTopics)
            {
                IMarkupWrapper markup = schemaTopic.Item1;
                // Each topic folder is named by the topic Guid. CreateDirectory does nothing when
                // the folder already exists, as it does for a topic taken from an unpacked archive
                // on update.
                string topicDirectory = Path.Combine(directory, markup.Topic.Guid);
                Directory.CreateDirectory(topicDirectory);
                foreach (IViewPointWrapper viewPoint in markup.ViewPoints)
                {
                    // This runs before SaveMarkup so the markup stores only the file name. A
                    // snapshot given as a relative name is left as it is and is not copied.
                    // Example: C:\img\s1.png is copied to the topic folder as s1.png, and Snapshot
                    // becomes s1.png.
                    if (viewPoint.HasSnapshot && Path.IsPathRooted(viewPoint.Snapshot))
                    {
                        File.Copy(viewPoint.Snapshot, Path.Combine(topicDirectory, Path.GetFileName(viewPoint.Snapshot)), true);
                        // This changes the caller's viewpoint wrapper, which keeps only the file
                        // name after the call.
                        viewPoint.Snapshot = Path.GetFileName(viewPoint.Snapshot);
                    }
                }
                factory.SaveMarkup(markup, Path.Combine(topicDirectory, XmlHandler.MARKUP_FILENAME));
                // A null visualisation list for a topic is treated as empty.
                foreach (IVisualizationInfoWrapper visualizationInfo in schemaTopic.Item2 ?? new List<IVisualizationInfoWrapper>())
                {
                    // A visualisation file is named after the markup viewpoint with the same Guid.
                    // If there is none, the name is the Guid plus VIEWPOINT_EXTENSION. The Guid
                    // texts are compared exactly, so a difference in case or format gives no
                    // match.
                    string fileName = markup.ViewPoints.FirstOrDefault(v => v.Guid == visualizationInfo.Guid)?.Viewpoint
                        ?? visualizationInfo.Guid + XmlHandler.VIEWPOINT_EXTENSION;
                    factory.SaveVisualizationInfo(visualizationInfo, Path.Combine(topicDirectory, fileName));
                }
            }
            // For a null list, ?. gives null and null > 0 is false, so documents are copied only
            // from a non-empty list.
            if (projectDocumentsFQN?.Count > 0)
                new DocumentHandler().CopyDocuments(projectDocumentsFQN, directory, version);
        }
    }
}
