/*
 * Creates, loads and saves the v21 wrappers. Each Create method builds a new wrapper and assigns
 * its internal schema field, either to a fresh schema object or to one built from a file. Each
 * Save method casts the neutral wrapper back to its v21 type and calls Save on the schema object.
 * Wrappers passed in must therefore be v21 wrappers, or the casts throw InvalidCastException.
 */
using System;
using v21 = weldavik.format.external.bcf.protocol.xml.schema.v21;
using weldavik.format.external.bcf.protocol.xml;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using weldavik.format.external.bcf.bcfVersionHandling;
using weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper.v21.VisualizationInfo;
using ln21 = weldavik.format.bcf.v21;

namespace weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper.v21
{
    public class WrapperFactory21 : ISchemaWrapperFactory, IVersionSpecific
    {
        public string Version { get; set; } = VersionInfo.__INTERNAL_DEFAULT_SCHEMA_VERSION;

        public bool IsDefault => false;

        public IProjectWrapper CreateProject()
        {
            ProjectWrapper21 projWrapper = new ProjectWrapper21();
            // The new ProjectExtension is empty; callers fill Guid, Name and ExtensionSchema
            // through the wrapper.
            projWrapper.m_project = new protocol.xml.schema.ProjectExtension();
            return projWrapper;
        }

        public IProjectWrapper CreateProject(string path)
        {
            // The file is first parsed as ln21.ProjectType, then converted through the
            // ProjectExtension constructor that takes that type.
            ln21.ProjectType type = ln21.ProjectType.Load(path);
            ProjectWrapper21 projWrapper = new ProjectWrapper21();
            projWrapper.m_project = new protocol.xml.schema.ProjectExtension(type);
            return projWrapper;
        }

        /// <summary>
        /// Casts the wrapper to ProjectWrapper21 and writes its SchemaProject to the path; a v30
        /// wrapper fails the cast.
        /// </summary>
        public void SaveProject(IProjectWrapper project, string pathToProjectFile)
        {
            ((ProjectWrapper21)project).SchemaProject.Save(pathToProjectFile);
        }

        public IMarkupWrapper CreateMarkup()
        {
            MarkupWrapper21 markupWrapper = new MarkupWrapper21();
            markupWrapper.m_markup = new protocol.xml.schema.Markup();
            return markupWrapper;
        }

        public IMarkupWrapper CreateMarkup(string path)
        {
            // Uses the same two-step load as CreateProject(path); the topic, comment and viewpoint
            // wrappers are then built around the loaded schema objects.
            ln21.MarkupType type = ln21.MarkupType.Load(path);
            MarkupWrapper21 markupWrapper = new MarkupWrapper21();
            markupWrapper.m_markup = new protocol.xml.schema.Markup(type);
            markupWrapper.m_topic = new TopicWrapper21() { m_topic = markupWrapper.m_markup.Topic, m_references = markupWrapper.m_markup.Topic.DocumentReference?.Select(d => new DocumentReferenceWrapper21() { m_documentReference = d }).ToArray() };
            markupWrapper.m_comments = markupWrapper.m_markup.Comments.Select(c => new CommentWrapper21() { m_comment = c }).ToList();
            markupWrapper.m_viewPoints = markupWrapper.m_markup.Viewpoints.Select(v => new ViewPointWrapper21() { m_viewPoint = v }).ToList();
            return markupWrapper;
        }

        /// <summary>
        /// Only SchemaMarkup is saved; the wrapper's topic, comment and
        /// viewpoint lists are not consulted.
        /// </summary>
        public void SaveMarkup(IMarkupWrapper markup, string pathToMarkupFile)
        {
            ((MarkupWrapper21)markup).SchemaMarkup.Save(pathToMarkupFile);
        }

        public IMarkupWrapper CreateMarkup(ITopicWrapper topic, IList<ICommentWrapper> comments,
            IList<IViewPointWrapper> viewPoints)
        {
            MarkupWrapper21 wrapper = new MarkupWrapper21();
            // The new TopicWrapper21 wraps the same schema Topic object as the caller's wrapper,
            // so edits through either one reach that topic, while the reference array is rebuilt.
            TopicWrapper21 topicWrapper = new TopicWrapper21();
            topicWrapper.m_topic = (protocol.xml.schema.Topic)topic.SchemaTopic;
            IList<DocumentReferenceWrapper21> docWrappers = new List<DocumentReferenceWrapper21>();
            // A null DocumentReference counts as empty and yields a zero-length m_references
            // rather than null. Each element is cast directly, so a null slot passes through but a
            // wrong type throws.
            foreach (IDocumentReferenceWrapper doc in topic.DocumentReference ?? new IDocumentReferenceWrapper[0])
            {
                DocumentReferenceWrapper21 docWrapper = (DocumentReferenceWrapper21)doc;
                docWrappers.Add(docWrapper);
            }
            topicWrapper.m_references = new DocumentReferenceWrapper21[docWrappers.Count];
            docWrappers.CopyTo(topicWrapper.m_references, 0);
            topicWrapper.m_topic.DocumentReference = docWrappers.Where(d => d != null).Select(d => d.SchemaDocumentReference).ToArray();
            wrapper.m_topic = topicWrapper;
            IList<CommentWrapper21> commentWrappers = new List<CommentWrapper21>();
            // comments must not be null, and each element must be a CommentWrapper21, or the cast
            // throws.
            foreach (ICommentWrapper comment in comments)
            {
                CommentWrapper21 commentWrapper = (CommentWrapper21)comment;
                commentWrappers.Add(commentWrapper);
            }
            wrapper.m_comments = new List<CommentWrapper21>();
            wrapper.m_comments.AddRange(commentWrappers);
            IList<ViewPointWrapper21> viewWrappers = new List<ViewPointWrapper21>();
            // The loop variable is typed ViewPointWrapper21, so foreach casts each element; a
            // null viewPoints list throws NullReferenceException.
            foreach (ViewPointWrapper21 view in viewPoints)
            {
                viewWrappers.Add(view);
            }
            wrapper.m_viewPoints = new List<ViewPointWrapper21>();
            wrapper.m_viewPoints.AddRange(viewWrappers);
            // The schema Markup receives the wrapper lists, and the wrapper's own lists hold those
            // same wrapper instances.
            wrapper.m_markup = new protocol.xml.schema.Markup((protocol.xml.schema.Topic)topic.SchemaTopic, commentWrappers, viewWrappers);
            return wrapper;
        }

        public ITopicWrapper CreateTopic(bool isDeleted)
        {
            TopicWrapper21 topicWrapper = new TopicWrapper21();
            topicWrapper.m_topic = new protocol.xml.schema.Topic();
            return topicWrapper;
        }

        public ICommentWrapper CreateComment()
        {
            CommentWrapper21 commentWrapper = new CommentWrapper21();
            commentWrapper.m_comment = new protocol.xml.schema.Comment() { Guid = SchemaUtilities.GetGuid() };//GUID faken to handle comment without viewpoint
            // Because the reference starts null, ViewPointGuid is computed from null, and the
            // modified date stays switched off until a caller sets ModifiedDateSpecified.
            commentWrapper.m_comment.ViewpointReference = null;
            commentWrapper.m_comment.ModifiedDateSpecified = false;
            commentWrapper.m_comment.Viewpoint = new byte[] { };
            return commentWrapper;
        }

        public IViewPointWrapper CreateViewPoint()
        {
            ViewPointWrapper21 viewPointWrapper = new ViewPointWrapper21();
            viewPointWrapper.m_viewPoint = new protocol.xml.schema.ViewPoint();
            return viewPointWrapper;
        }

        public IViewPointWrapper CreateViewPoint(string id, bool isDeleted)
        {
            ViewPointWrapper21 viewPointWrapper = new ViewPointWrapper21();
            viewPointWrapper.m_viewPoint = new protocol.xml.schema.ViewPoint() { Guid = id, IsDeleted = isDeleted };
            return viewPointWrapper;
        }

        public IDocumentReferenceWrapper CreateDocumentReference(string id, string description,
            bool isExternal, string reference)
        {
            // Because isExternalSpecified is set true, the wrapper's IsExternal reports the
            // isExternal argument as given.
            DocumentReferenceWrapper21 docWrapper = new DocumentReferenceWrapper21();
            docWrapper.m_documentReference = new protocol.xml.schema.TopicDocumentReference()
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
            // schema.v21 VisualizationInfo type.
            protocol.xml.schema.v21.XmlSerializers xmlConvertor = new protocol.xml.schema.v21.XmlSerializers();
            byte[] visBytes = File.ReadAllBytes(path);
            protocol.xml.schema.v21.VisualizationInfo visInfoConv = (protocol.xml.schema.v21.VisualizationInfo)xmlConvertor.DeserializeXml(visBytes, typeof(protocol.xml.schema.v21.VisualizationInfo));
            
            VisualizationInfoWrapper21 visInfoWrapper = new VisualizationInfoWrapper21();
            visInfoWrapper.m_visualizationInfo = visInfoConv;

            return visInfoWrapper;
        }

        public IVisualizationInfoWrapper CreateVisualizationInfos(bool isDeleted)
        {
            VisualizationInfoWrapper21 visInfoWrapper = new VisualizationInfoWrapper21();
            visInfoWrapper.m_visualizationInfo = new protocol.xml.schema.v21.VisualizationInfo();
            return visInfoWrapper;
        }

        /// <summary>
        /// Casts the wrapper to VisualizationInfoWrapper21 and saves its Schema to the path through
        /// VisualizationInfo.Save.
        /// </summary>
        public void SaveVisualizationInfo(IVisualizationInfoWrapper visWrapper, string path)
        {
            ((VisualizationInfoWrapper21)visWrapper).Schema.Save(path);
        }

        public IPerspectiveCameraWrapper CreatePerspectiveCamera()
        {
            return new PerspectiveCameraWrapper21() { Schema = new protocol.xml.schema.v21.PerspectiveCamera() };
        }

        public IOrthogonalCameraWrapper CreateOrthogonalCamera()
        {
            return new OrthogonalCameraWrapper21() { m_OrthogonalCamera = new protocol.xml.schema.v21.OrthogonalCamera() };
        }

        public IComponentWrapper CreateComponent()
        {
            return new ComponentWrapper21() { m_Component = new protocol.xml.schema.v21.Component() };
        }
    }
}
