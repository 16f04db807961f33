/*
 * The working half of XmlHandler: reads a BCF folder (bcf.version, project.bcfp, extensions, one
 * folder per topic with markup.bcf and its viewpoint files and snapshots, documents) into a
 * ProjectDTO, reads extensions, and writes a ProjectDTO as a BCF folder of the default schema
 * version. BcfZipHandler reads and writes archives through the same folder steps.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using weldavik.bridge.format.external.bcf.enums;
using weldavik.bridge.format.external.bcf.workflow;
using weldavik.format.external.bcf.bcfVersionHandling;
using weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper;
using weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper.v21;
using weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper.v21.VisualizationInfo;
using weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper.v30.VisualizationInfo;
using weldavik.format.external.bcf.protocol.xml.dto;
using weldavik.format.external.bcf.protocol.xml.exceptions;
using weldavik.format.external.bcf.protocol.xml.handler;
using weldavik.format.external.bcf.protocol.xml.interfaces;
using weldavik.format.external.bcf.protocol.xml.messaging;
using weldavik.format.external.bcf.protocol.xml.Parser;

namespace weldavik.format.external.bcf.protocol.xml.Handler
{
    public partial class XmlHandler
    {
        /// <summary>
        /// These names are used both when reading a project and when writing one. markup.bcf and
        /// the .bcfv viewpoint files go into each topic's own folder, and bcf.version and
        /// project.bcfp sit at the project root.
        /// </summary>
        internal const string VERSION_FILENAME = "bcf.version";
        internal const string PROJECT_FILENAME = "project.bcfp";
        internal const string MARKUP_FILENAME = "markup.bcf";
        internal const string VIEWPOINT_EXTENSION = ".bcfv";

        /// <summary>
        /// The instance methods use this parser. ReadProject is static, so it builds its own
        /// ProjectParser instead.
        /// </summary>
        private readonly IProjectParser ProjectParser = new ProjectParser();

        /// <summary>
        /// The folder that AddProject writes to, known from its first write step on.
        /// </summary>
        private string m_projectDirectory;

        /// <summary>
        /// The steps catch their own failures and report them in their result, so the outcome is
        /// handed back as it is.
        /// </summary>
        private static T DoExceptionHandling<T>(T result)
        {
            return result;
        }

        /// <summary>
        /// Runs one write step; a step that answers false or throws adds an error, led by the
        /// project's name, to the result and answers false.
        /// </summary>
        private static bool Written(ResultDTO<ProjectDTO> result, string projectName, Func<bool> step)
        {
            // Example: for project "Demo", a step that throws "Access denied" adds the General
            // error "Demo Access denied". A step that answers false adds "Demo " plus the
            // not-written message. Both cases answer false.
            try
            {
                if (step())
                    return true;
                result.AddError(new ErrorDTO(ErrorDTO.ErrorType.General, projectName + " " + XmlHandlerMessages.ExceptionMessages.XML_HANDLER_EXCEPTION_NOT_WRITTEN));
            }
            catch (Exception e)
            {
                result.AddError(new ErrorDTO(ErrorDTO.ErrorType.General, projectName + " " + e.Message, e));
            }
            return false;
        }

        #region read
        private ResultDTO<ProjectDTO> ExecuteGetProjectFromXml(string lookupDirectory, WorkflowHandlerNetInterface workflowHandler)
        {
            // ReadProject catches its own failures, so reading errors come back inside the result
            // rather than as exceptions.
            return ReadProject(lookupDirectory, workflowHandler);
        }

        private ResultDTO<ProjectExtensionsDTO> ExecuteGetExtensions(string fileOrPath)
        {
            var result = new ResultDTO<ProjectExtensionsDTO>();
            try
            {
                // A folder is first resolved to its extensions file. Any other text is taken as
                // the file itself. A missing file throws here and comes back as an Xml error. So
                // does a folder that has project.bcfp but no bcf.version.
                result.Result = ProjectParser.ParseExtensions(Directory.Exists(fileOrPath) ? FindExtensionsFile(fileOrPath) : fileOrPath);
            }
            catch (Exception e)
            {
                result.AddError(new ErrorDTO(ErrorDTO.ErrorType.Xml, e.Message, e));
            }
            return result;
        }

        /// <summary>
        /// The extensions file named by project.bcfp (2.1), else extensions.xml.
        /// </summary>
        private static string FindExtensionsFile(string directory)
        {
            // The name given in project.bcfp is used only when it is non-empty and that file
            // exists. Otherwise the default extensions path is returned even if nothing is there,
            // so callers must check that it exists.
            string projectFile = Path.Combine(directory, PROJECT_FILENAME);
            if (File.Exists(projectFile))
            {
                // Reading project.bcfp needs the version first, so ReadVersion can throw from
                // here.
                string schema = new WrapperFactory { Version = ReadVersion(directory) }.CreateProject(projectFile).ExtensionSchema;
                if (!string.IsNullOrEmpty(schema) && File.Exists(Path.Combine(directory, schema)))
                    return Path.Combine(directory, schema);
            }
            return Path.Combine(directory, LookupDirectoryMessages.CONSTANTS.EXTENSIONS_FILENAME);
        }

        private static string ReadVersion(string directory)
        {
            // A folder without bcf.version is rejected as not BCF before anything else in it is
            // read.
            string versionFile = Path.Combine(directory, VERSION_FILENAME);
            if (!File.Exists(versionFile))
                throw new BcfXmlException(XmlHandlerMessages.ExceptionMessages.XML_HANDLER_EXCEPTION_NOT_BCF);
            // A missing VersionId attribute gives null here rather than throwing. The value the
            // parser returns is not kept. The raw text is what goes to WrapperFactory.
            string version = (string)XDocument.Load(versionFile).Root.Attribute("VersionId");
            new VersionParser().Parse(version);
            return version;
        }

        /// <summary>
        /// Reads the BCF folder; a failure is returned as an error beside an empty project.
        /// </summary>
        internal static ResultDTO<ProjectDTO> ReadProject(string directory, WorkflowHandlerNetInterface workflowHandler)
        {
            // The lists are created up front, so a read that fails early still hands back empty
            // lists instead of null.
            var project = new ProjectDTO { Source = directory, Topics = new List<TopicDTO>(), Documents = new List<DocumentDTO>() };
            var result = new ResultDTO<ProjectDTO>(project);
            try
            {
                // This makes one full path form without a trailing separator for the search and
                // for IsBcfRelatedFile. For example, "C:\bcf\proj\" becomes "C:\bcf\proj".
                string root = Path.GetFullPath(directory).TrimEnd(Path.DirectorySeparatorChar);
                string version = ReadVersion(root);
                var factory = new WrapperFactory { Version = version };
                string projectFile = Path.Combine(root, PROJECT_FILENAME);
                // project.bcfp is optional. Without it, Id, Name and ExtensionSchema stay unset.
                if (File.Exists(projectFile))
                {
                    IProjectWrapper schemaProject = factory.CreateProject(projectFile);
                    project.Id = schemaProject.Guid;
                    project.Name = schemaProject.Name;
                    project.ExtensionSchema = schemaProject.ExtensionSchema;
                }
                string extensionsFile = FindExtensionsFile(root);
                // The extensions file is optional, and FindExtensionsFile may name one that does
                // not exist.
                if (File.Exists(extensionsFile))
                    project.Extensions = new ProjectParser().ParseExtensions(extensionsFile);

                var topicParser = new TopicParser();
                var viewPointParser = new ViewPointParser();
                // Every markup.bcf at any depth under root is a candidate. They are sorted by path
                // so that topics come out in a stable order. IsBcfRelatedFile decides which of
                // them belong to the project.
                foreach (string markupFile in Directory.GetFiles(root, MARKUP_FILENAME, SearchOption.AllDirectories).OrderBy(f => f))
                {
                    if (!topicParser.IsBcfRelatedFile(root, markupFile))
                        continue;
                    // The path ends with a separator because viewpoint paths below are built by
                    // plain concatenation.
                    string topicDirectory = Path.GetDirectoryName(markupFile) + Path.DirectorySeparatorChar;
                    IMarkupWrapper markup = factory.CreateMarkup(markupFile);
                    TopicDTO topic = topicParser.ParseSchemaTopic(markup.Topic);
                    topic.ParentProject = project;
                    // A modification date counts only when ModifiedDateSpecified is set; otherwise
                    // it stays null. This mirrors WriteMarkup, which sets the flag from HasValue.
                    topic.Comments = markup.Comments.Select(c => new CommentDTO
                    {
                        Id = c.Guid,
                        Comment = c.Comment1,
                        CreationDate = c.Date,
                        CreationAuthor = c.Author,
                        ModificationDate = c.ModifiedDateSpecified ? c.ModifiedDate : (DateTime?)null,
                        ModificationAuthor = c.ModifiedAuthor,
                        ViewPointId = c.ViewPointGuid
                    }).ToList();
                    // Each viewpoint is filled with the camera and components from its .bcfv file
                    // before the viewpoints are converted. A viewpoint with no file name, or whose
                    // file is missing, is left as the markup gave it.
                    foreach (IViewPointWrapper viewPoint in markup.ViewPoints)
                    {
                        string viewPointFile = topicDirectory + viewPoint.Viewpoint;
                        if (string.IsNullOrEmpty(viewPoint.Viewpoint) || !File.Exists(viewPointFile))
                            continue;
                        IVisualizationInfoWrapper visualizationInfo = factory.CreateVisualizationInfos(viewPointFile);
                        // The camera comes from whichever wrapper is present, 2.1 or 3.0. If
                        // neither type matches, the camera is null.
                        viewPoint.OrthogonalCamera = (visualizationInfo.OrthogonalCamera as OrthogonalCameraWrapper21)?.Schema
                            ?? (OrthogonalCameraDTO)(visualizationInfo.OrthogonalCamera as OrthogonalCameraWrapper30)?.Schema;
                        viewPoint.PerspectiveCamera = (visualizationInfo.PerspectiveCamera as PerspectiveCameraWrapper21)?.Schema
                            ?? (PerspectiveCameraDTO)(visualizationInfo.PerspectiveCamera as PerspectiveCameraWrapper30)?.Schema;
                        viewPoint.Components = visualizationInfo.Components;
                    }
                    // Viewpoint errors are collected and the topic is still added, so one bad
                    // viewpoint does not drop its topic.
                    ResultDTO<IList<ViewPointDTO>> viewPoints = viewPointParser.ParseSchemaViewPoints(markup.ViewPoints, topicDirectory, version);
                    result.AddErrors(viewPoints.Error);
                    topic.ViewPoints = viewPoints.Result;
                    project.Topics.Add(topic);
                }

                // Documents are read with the same version text, and their errors join the result
                // the same way.
                ResultDTO<IList<DocumentDTO>> documents = new DocumentHandler().ParseProjectDirectory(root, workflowHandler, version);
                result.AddErrors(documents.Error);
                project.Documents = documents.Result;
                foreach (DocumentDTO document in project.Documents)
                    document.ParentProject = project;
            }
            catch (Exception e)
            {
                // Anything thrown above ends the read. Topics added before the throw stay in the
                // project beside the error.
                result.AddError(new ErrorDTO(ErrorDTO.ErrorType.Xml, e.Message, e));
            }
            return result;
        }
        #endregion read

        #region write
        private ResultDTO<ProjectDTO> ExecuteAddProject(ProjectDTO projectDTO, string bcfExtensionsPath, WorkflowHandlerNetInterface workflowHandler)
        {
            var result = new ResultDTO<ProjectDTO>(projectDTO);
            // Name and Source are both required. Without them nothing is changed, and the result
            // carries one error.
            if (string.IsNullOrEmpty(projectDTO.Name) || string.IsNullOrEmpty(projectDTO.Source))
            {
                result.AddError(new ErrorDTO(ErrorDTO.ErrorType.General, XmlHandlerMessages.ExceptionMessages.XML_HANDLER_EXCEPTION_NOT_BCF));
                return result;
            }
            // A missing Id gets a fresh GUID, so the written project.bcfp has one.
            if (string.IsNullOrEmpty(projectDTO.Id))
                projectDTO.Id = Guid.NewGuid().ToString();
            // ExtensionSchema names the default extensions file whenever WriteExtensionSchema will
            // produce one. That is the case when the DTO has extensions or a file exists at
            // bcfExtensionsPath.
            if (projectDTO.Extensions != null || File.Exists(bcfExtensionsPath))
                projectDTO.ExtensionSchema = LookupDirectoryMessages.CONSTANTS.EXTENSIONS_FILENAME;
            project = result;
            return result;
        }

        private bool WriteExtensionSchema(ProjectDTO projectDTO, string bcfExtensionsPath, string source)
        {
            // Later write steps build their paths from this field, so this step has to run before
            // WriteMarkup and WriteVisualizationInfo.
            m_projectDirectory = source;
            // This is plain concatenation, so source must already end with a directory separator.
            string target = source + LookupDirectoryMessages.CONSTANTS.EXTENSIONS_FILENAME;
            // Extensions held in the DTO win over the file at bcfExtensionsPath and are written as
            // a fresh schema.
            if (projectDTO.Extensions != null)
                return ProjectParser.ParseExtensionsDTOToWrapper(projectDTO, target);
            // The copy is skipped when the given file already is the target, which would otherwise
            // copy a file onto itself. With neither source nothing is written, and the step still
            // succeeds.
            if (File.Exists(bcfExtensionsPath) && Path.GetFullPath(bcfExtensionsPath) != Path.GetFullPath(target))
                File.Copy(bcfExtensionsPath, target, true);
            return true;
        }

        private static WrapperFactory DefaultFactory()
        {
            // The write steps build their wrappers for this default version, the same one
            // WriteBcfVersion records, whatever version the project was read from.
            return new WrapperFactory { Version = VersionInfo.__INTERNAL_DEFAULT_SCHEMA_VERSION };
        }

        private static string ViewPointFileName(IViewPointWrapper viewPoint)
        {
            // ?? binds looser than +, so a file name that is set is kept as it is. Only a null
            // name becomes the GUID plus ".bcfv"; for example, GUID "abc" gives "abc.bcfv".
            // WriteMarkup and WriteVisualizationInfo both name files through here, so the markup's
            // reference matches the written file.
            return viewPoint.Viewpoint ?? viewPoint.Guid + VIEWPOINT_EXTENSION;
        }

        /// <summary>
        /// One folder per topic with its markup.bcf and snapshot files.
        /// </summary>
        private bool WriteMarkup(ProjectDTO projectDTO)
        {
            WrapperFactory factory = DefaultFactory();
            var topicParser = new TopicParser();
            var viewPointParser = new ViewPointParser();
            foreach (TopicDTO topic in projectDTO.Topics ?? new List<TopicDTO>())
            {
                // Topic folders are named by topic Id under m_projectDirectory. That field must
                // already be set by WriteExtensionSchema, because Path.Combine throws on null.
                string topicDirectory = Path.Combine(m_projectDirectory, topic.Id);
                Directory.CreateDirectory(topicDirectory);
                var comments = new List<ICommentWrapper>();
                foreach (CommentDTO commentDTO in topic.Comments ?? new List<CommentDTO>())
                {
                    ICommentWrapper comment = factory.CreateComment();
                    // A comment without an Id keeps the GUID the factory gave the new wrapper.
                    comment.Guid = commentDTO.Id ?? comment.Guid;
                    comment.Comment1 = commentDTO.Comment;
                    comment.Date = commentDTO.CreationDate;
                    comment.Author = commentDTO.CreationAuthor;
                    // The flag records whether a modification date exists. When none does, the
                    // date falls back to DateTime's default value.
                    comment.ModifiedDateSpecified = commentDTO.ModificationDate.HasValue;
                    comment.ModifiedDate = commentDTO.ModificationDate.GetValueOrDefault();
                    comment.ModifiedAuthor = commentDTO.ModificationAuthor;
                    ((CommentWrapper21)comment).SchemaComment.ViewpointReference = commentDTO.ViewPointId;
                    comments.Add(comment);
                }
                var viewPoints = new List<IViewPointWrapper>();
                IList<ViewPointDTO> viewPointDTOs = topic.ViewPoints ?? new List<ViewPointDTO>();
                // parsed[i] is paired with viewPointDTOs[i] below, so the parser must return one
                // wrapper per DTO, in the same order.
                IList<IViewPointWrapper> parsed = viewPointParser.ParseManyViewPointDTOs(viewPointDTOs);
                for (int i = 0; i < parsed.Count; i++)
                {
                    // The new wrapper carries only the GUID and file references into markup.bcf.
                    // Camera and components go into the .bcfv file that WriteVisualizationInfo
                    // writes.
                    IViewPointWrapper viewPoint = factory.CreateViewPoint(parsed[i].Guid, false);
                    viewPoint.Viewpoint = ViewPointFileName(parsed[i]);
                    viewPoint.Snapshot = parsed[i].Snapshot;
                    // The snapshot bytes come from the DTO and are saved in the topic folder under
                    // the file name the parsed wrapper gives.
                    if (parsed[i].HasSnapshot)
                        File.WriteAllBytes(Path.Combine(topicDirectory, parsed[i].Snapshot), viewPointDTOs[i].Snapshot);
                    viewPoints.Add(viewPoint);
                }
                // The markup is saved after the snapshots, as markup.bcf in the topic folder.
                factory.SaveMarkup(factory.CreateMarkup(topicParser.ParseTopicDTO(topic), comments, viewPoints), Path.Combine(topicDirectory, MARKUP_FILENAME));
            }
            return true;
        }

        /// <summary>
        /// One viewpoint file per viewpoint, with its camera and selected components.
        /// </summary>
        private bool WriteVisualizationInfo(ProjectDTO projectDTO)
        {
            WrapperFactory factory = DefaultFactory();
            var viewPointParser = new ViewPointParser();
            var visInfoParser = new VisInfoParser();
            // Nothing here creates the topic folders; WriteMarkup does.
            foreach (TopicDTO topic in projectDTO.Topics ?? new List<TopicDTO>())
            {
                IList<ViewPointDTO> viewPointDTOs = topic.ViewPoints ?? new List<ViewPointDTO>();
                IList<IVisualizationInfoWrapper> componentInfos = visInfoParser.ParseManyViewPointDTOs(viewPointDTOs);
                foreach (IViewPointWrapper viewPoint in viewPointParser.ParseManyViewPointDTOs(viewPointDTOs))
                {
                    IVisualizationInfoWrapper visualizationInfo = factory.CreateVisualizationInfos(false);
                    visualizationInfo.Guid = viewPoint.Guid;
                    // Components come from the visualisation info with the same GUID. The first
                    // match is used, and no match gives null components.
                    visualizationInfo.Components = componentInfos.FirstOrDefault(c => c.Guid == viewPoint.Guid)?.Components;
                    OrthogonalCameraDTO orthogonal = viewPoint.OrthogonalCamera;
                    // Each camera is copied field by field into a new wrapper of the default
                    // version. A viewpoint without a camera of a given kind gets none of that
                    // kind.
                    if (orthogonal != null)
                    {
                        IOrthogonalCameraWrapper camera = factory.CreateOrthogonalCamera();
                        camera.ViewPoint = orthogonal.CameraViewPoint;
                        camera.Direction = orthogonal.CameraDirection;
                        camera.UpVector = orthogonal.CameraUpVector;
                        camera.ViewToWorldScale = orthogonal.ViewToWorldScale;
                        camera.AspectRatio = orthogonal.AspectRatio;
                        visualizationInfo.OrthogonalCamera = camera;
                    }
                    PerspectiveCameraDTO perspective = viewPoint.PerspectiveCamera;
                    if (perspective != null)
                    {
                        IPerspectiveCameraWrapper camera = factory.CreatePerspectiveCamera();
                        camera.ViewPoint = perspective.CameraViewPoint;
                        camera.Direction = perspective.CameraDirection;
                        camera.UpVector = perspective.CameraUpVector;
                        camera.FieldOfView = perspective.FieldOfView;
                        camera.AspectRatio = perspective.AspectRatio;
                        visualizationInfo.PerspectiveCamera = camera;
                    }
                    // The file gets the same name the markup refers to and goes in the topic's
                    // folder.
                    factory.SaveVisualizationInfo(visualizationInfo, Path.Combine(m_projectDirectory, topic.Id, ViewPointFileName(viewPoint)));
                }
            }
            return true;
        }

        private bool WriteBcfVersion(string source)
        {
            // This records the version the write factories used, so a later ReadProject picks
            // wrappers that match the written files.
            WriteVersionFile(source, VersionInfo.__INTERNAL_DEFAULT_SCHEMA_VERSION);
            return true;
        }

        /// <summary>
        /// 2.1 has a DetailedVersion element; the 3.0 Version holds only its VersionId.
        /// </summary>
        internal static void WriteVersionFile(string directory, string version)
        {
            // XElement ignores null content, which is how the DetailedVersion element is left out
            // for versions other than V21. An existing file is overwritten.
            new XDocument(new XElement("Version", new XAttribute("VersionId", version),
                version == BcfVersion.V21 ? new XElement("DetailedVersion", version) : null))
                .Save(Path.Combine(directory, VERSION_FILENAME));
        }

        private bool WriteProject(ProjectDTO projectDTO, string source)
        {
            WrapperFactory factory = DefaultFactory();
            // ExtensionSchema holds what ExecuteAddProject set, so project.bcfp points at the file
            // that WriteExtensionSchema writes.
            IProjectWrapper schemaProject = factory.CreateProject();
            schemaProject.Guid = projectDTO.Id;
            schemaProject.Name = projectDTO.Name;
            schemaProject.ExtensionSchema = projectDTO.ExtensionSchema;
            factory.SaveProject(schemaProject, Path.Combine(source, PROJECT_FILENAME));
            return true;
        }
        #endregion write
    }
}
