/*
 * Creates, loads and saves the v30 wrappers. Each Create method builds a new wrapper and assigns
 * its internal schema field, either to a fresh schema object or to one built from a file. Each
 * Save method casts the neutral wrapper back to its v30 type and calls Save on the schema object.
 * Wrappers passed in must therefore be v30 wrappers, or the casts throw InvalidCastException.
 */
using System;
using v30 = weldavik.format.external.bcf.protocol.xml.schema.v30;
using weldavik.format.external.bcf.protocol.xml;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using weldavik.format.external.bcf.bcfVersionHandling;
using weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper.v30.VisualizationInfo;
using ln30 = weldavik.format.bcf.v30;

namespace weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper.v30
{
    public class WrapperFactory30 : ISchemaWrapperFactory, IVersionSpecific
    {
        public string Version { get; set; } = VersionInfo.__INTERNAL_DEFAULT_SCHEMA_VERSION;

        public bool IsDefault => false;

        public IProjectWrapper CreateProject()
        {
            // The new ProjectInfo is empty; callers fill Guid, Name and ExtensionSchema through
            // the wrapper.
            ProjectWrapper30 projWrapper = new ProjectWrapper30();
            projWrapper.m_project = new protocol.xml.schema.v30.ProjectInfo();
            return projWrapper;
        }

        public IProjectWrapper CreateProject(string path)
        {
            // The file is first parsed as ln30.ProjectType, then converted through the ProjectInfo
            // constructor that takes that type.
            ln30.ProjectType type = ln30.ProjectType.Load(path);
            ProjectWrapper30 projWrapper = new ProjectWrapper30();
            projWrapper.m_project = new protocol.xml.schema.v30.ProjectInfo(type);
            return projWrapper;
        }

        /// <summary>
        /// Casts the wrapper to ProjectWrapper30 and writes its SchemaProject to the path; a v21
        /// wrapper fails the cast.
        /// </summary>
        public void SaveProject(IProjectWrapper project, string pathToProjectFile)
        {
            ((ProjectWrapper30)project).SchemaProject.Save(pathToProjectFile);
        }

        public IMarkupWrapper CreateMarkup()
        {
            MarkupWrapper30 markupWrapper = new MarkupWrapper30();
            markupWrapper.m_markup = new protocol.xml.schema.v30.Markup();
            return markupWrapper;
        }

        public IMarkupWrapper CreateMarkup(string path)
        {
            // Uses the same two-step load as CreateProject(path); the topic, comment and viewpoint
            // wrappers are then built around the loaded schema objects.
            ln30.MarkupType type = ln30.MarkupType.Load(path);
            MarkupWrapper30 markupWrapper = new MarkupWrapper30();
            markupWrapper.m_markup = new protocol.xml.schema.v30.Markup(type);
            markupWrapper.m_topic = new TopicWrapper30() { m_topic = markupWrapper.m_markup.Topic, m_references = markupWrapper.m_markup.Topic.DocumentReference?.Select(d => new DocumentReferenceWrapper30() { m_documentReference = d }).ToArray() };
            markupWrapper.m_comments = markupWrapper.m_markup.Topic.Comments.Select(c => new CommentWrapper30() { m_comment = c }).ToList();
            markupWrapper.m_viewPoints = markupWrapper.m_markup.Topic.Viewpoints.Select(v => new ViewPointWrapper30() { m_viewPoint = v }).ToList();
            return markupWrapper;
        }

        /// <summary>
        /// Only SchemaMarkup is saved; the wrapper's topic, comment and
        /// viewpoint lists are not consulted.
        /// </summary>
        public void SaveMarkup(IMarkupWrapper markup, string pathToMarkupFile)
        {
            ((MarkupWrapper30)markup).SchemaMarkup.Save(pathToMarkupFile);
        }

        public IMarkupWrapper CreateMarkup(ITopicWrapper topic, IList<ICommentWrapper> comments,
            IList<IViewPointWrapper> viewPoints)
        {
            MarkupWrapper30 wrapper = new MarkupWrapper30();
            // The new TopicWrapper30 wraps the same schema Topic object as the caller's wrapper,
            // so edits through either one reach that topic, while the reference array is rebuilt.
            TopicWrapper30 topicWrapper = new TopicWrapper30();
            topicWrapper.m_topic = (protocol.xml.schema.v30.Topic)topic.SchemaTopic;
            IList<DocumentReferenceWrapper30> docWrappers = new List<DocumentReferenceWrapper30>();
            // A null DocumentReference counts as empty and yields a zero-length m_references
            // rather than null. Each element is cast directly, so a null slot passes through but a
            // wrong type throws.
            foreach (IDocumentReferenceWrapper doc in topic.DocumentReference ?? new IDocumentReferenceWrapper[0])
            {
                DocumentReferenceWrapper30 docWrapper = (DocumentReferenceWrapper30)doc;
                docWrappers.Add(docWrapper);
            }
            topicWrapper.m_references = new DocumentReferenceWrapper30[docWrappers.Count];
            docWrappers.CopyTo(topicWrapper.m_references, 0);
            topicWrapper.m_topic.DocumentReference = docWrappers.Where(d => d != null).Select(d => d.SchemaDocumentReference).ToArray();
            wrapper.m_topic = topicWrapper;
            IList<CommentWrapper30> commentWrappers = new List<CommentWrapper30>();
            // comments must not be null, and each element must be a CommentWrapper30, or the cast
            // throws.
            foreach (ICommentWrapper comment in comments)
            {
                CommentWrapper30 commentWrapper = (CommentWrapper30)comment;
                commentWrappers.Add(commentWrapper);
            }
            wrapper.m_comments = new List<CommentWrapper30>();
            wrapper.m_comments.AddRange(commentWrappers);
            IList<ViewPointWrapper30> viewWrappers = new List<ViewPointWrapper30>();
            // The loop variable is typed ViewPointWrapper30, so foreach casts each element; a
            // null viewPoints list throws NullReferenceException.
            foreach (ViewPointWrapper30 view in viewPoints)
            {
                viewWrappers.Add(view);
            }
            wrapper.m_viewPoints = new List<ViewPointWrapper30>();
            wrapper.m_viewPoints.AddRange(viewWrappers);
            // The schema Markup receives the wrapper lists, and the wrapper's own lists hold those
            // same wrapper instances.
            wrapper.m_markup = new protocol.xml.schema.v30.Markup((protocol.xml.schema.v30.Topic)topic.SchemaTopic, commentWrappers, viewWrappers);
            return wrapper;
        }

        public ITopicWrapper CreateTopic(bool isDeleted)
        {
            TopicWrapper30 topicWrapper = new TopicWrapper30();
            topicWrapper.m_topic = new protocol.xml.schema.v30.Topic();
            return topicWrapper;
        }

        public ICommentWrapper CreateComment()
        {
            CommentWrapper30 commentWrapper = new CommentWrapper30();
            commentWrapper.m_comment = new protocol.xml.schema.v30.Comment() { Guid = SchemaUtilities.GetGuid() };//GUID faken to handle comment without viewpoint
            // Because the reference starts null, ViewPointGuid is computed from null, and the
            // modified date stays switched off until a caller sets ModifiedDateSpecified.
            commentWrapper.m_comment.ViewpointReference = null;
            commentWrapper.m_comment.ModifiedDateSpecified = false;
            commentWrapper.m_comment.Viewpoint = new byte[] { };
            return commentWrapper;
        }

        public IViewPointWrapper CreateViewPoint()
        {
            ViewPointWrapper30 viewPointWrapper = new ViewPointWrapper30();
            viewPointWrapper.m_viewPoint = new protocol.xml.schema.v30.ViewPoint();
            return viewPointWrapper;
        }

        public IViewPointWrapper CreateViewPoint(string id, bool isDeleted)
        {
            ViewPointWrapper30 viewPointWrapper = new ViewPointWrapper30();
            viewPointWrapper.m_viewPoint = new protocol.xml.schema.v30.ViewPoint() { Guid = id, IsDeleted = isDeleted };
            return viewPointWrapper;
        }

        public IDocumentReferenceWrapper CreateDocumentReference(string id, string description,
            bool isExternal, string reference)
        {
            // Because isExternalSpecified is set true, the wrapper's IsExternal reports the
            // isExternal argument as given.
            DocumentReferenceWrapper30 docWrapper = new DocumentReferenceWrapper30();
            docWrapper.m_documentReference = new protocol.xml.schema.v30.DocumentReference()
            {
                isExternal = isExternal,
                isExternalSpecified = true,
                Item = reference,
                Guid = id,
                Description = description
            };
            return docWrapper;
        }

        public IVisualizationInfoWrapper CreateVisualizationInfos(string path)
        {
            // The whole file is read into memory with File.ReadAllBytes, which throws for a
            // missing path, and then deserialized by XmlSerializers.DeserializeXml for the
            // VisualizationInfo type.
            protocol.xml.schema.v30.XmlSerializers xmlConvertor = new protocol.xml.schema.v30.XmlSerializers();
            byte[] visBytes = File.ReadAllBytes(path);
            protocol.xml.schema.v30.VisualizationInfo visInfoConv = (protocol.xml.schema.v30.VisualizationInfo)xmlConvertor.DeserializeXml(visBytes, typeof(protocol.xml.schema.v30.VisualizationInfo));
            
            VisualizationInfoWrapper30 visInfoWrapper = new VisualizationInfoWrapper30();
            visInfoWrapper.m_visualizationInfo = visInfoConv;

            return visInfoWrapper;
        }

        public IVisualizationInfoWrapper CreateVisualizationInfos(bool isDeleted)
        {
            VisualizationInfoWrapper30 visInfoWrapper = new VisualizationInfoWrapper30();
            visInfoWrapper.m_visualizationInfo = new protocol.xml.schema.v30.VisualizationInfo();
            return visInfoWrapper;
        }

        /// <summary>
        /// Casts the wrapper to VisualizationInfoWrapper30 and saves its Schema to the path through
        /// VisualizationInfo.Save.
        /// </summary>
        public void SaveVisualizationInfo(IVisualizationInfoWrapper visWrapper, string path)
        {
            ((VisualizationInfoWrapper30)visWrapper).Schema.Save(path);
        }

        public IPerspectiveCameraWrapper CreatePerspectiveCamera()
        {
            return new PerspectiveCameraWrapper30() { Schema = new protocol.xml.schema.v30.PerspectiveCamera() };
        }

        public IOrthogonalCameraWrapper CreateOrthogonalCamera()
        {
            return new OrthogonalCameraWrapper30() { m_OrthogonalCamera = new protocol.xml.schema.v30.OrthogonalCamera() };
        }

        public IComponentWrapper CreateComponent()
        {
            return new ComponentWrapper30() { m_Component = new protocol.xml.schema.v30.Component() };
        }
    }
}
