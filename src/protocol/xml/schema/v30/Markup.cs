/*
 * BCF 3.0 markup.bcf, project.bcfp and viewpoint file (.bcfv), in the element and attribute
 * names of BCF-XML 3.0. Comments, viewpoints and components keep the 2.1 elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper.v30;
using weldavik.format.external.bcf.protocol.xml.dto;
using ln30 = weldavik.format.bcf.v30;

namespace weldavik.format.external.bcf.protocol.xml.schema.v30
{
    [XmlRoot("Markup")]
    public partial class Markup : ln30.MarkupType
    {
        public Markup()
        {
        }

        public Markup(ln30.MarkupType type)
        {
            // Only the topic is taken over, since in 3.0 it holds the comments and viewpoints. The
            // cast throws InvalidCastException unless the object is this Markup.
            Topic = ((Markup)type).Topic;
        }

        /// <summary>
        /// In 3.0 the comments and viewpoints are held by the topic.
        /// </summary>
        public Markup(Topic topic, IList<CommentWrapper30> comments, IList<ViewPointWrapper30> viewPoints)
        {
            Topic = topic;
            // The given topic is changed in place: its lists are replaced by the wrappers' schema
            // objects in input order. A null topic throws NullReferenceException here.
            Topic.Comments = comments.Select(c => c.SchemaComment).ToList();
            Topic.Viewpoints = viewPoints.Select(v => v.SchemaViewPoint).ToList();
        }

        public Topic Topic { get; set; }
    }

    public partial class Topic
    {
        [XmlAttribute]
        public string Guid { get; set; }

        [XmlAttribute]
        public string TopicType { get; set; }

        [XmlAttribute]
        public string TopicStatus { get; set; }

        /// <summary>
        /// XmlArray adds a wrapper, &lt;ReferenceLinks&gt;&lt;ReferenceLink&gt;, where 2.1 repeats
        /// ReferenceLink directly under Topic; Labels below becomes &lt;Labels&gt;&lt;Label&gt;.
        /// </summary>
        [XmlArray("ReferenceLinks"), XmlArrayItem("ReferenceLink")]
        public string[] ReferenceLink { get; set; }

        public string Title { get; set; }

        public string Priority { get; set; }

        [XmlArray("Labels"), XmlArrayItem("Label")]
        public string[] Labels { get; set; }

        public DateTime CreationDate { get; set; }

        public string CreationAuthor { get; set; }

        public DateTime ModifiedDate { get; set; }

        [XmlIgnore]
        public bool ModifiedDateSpecified { get; set; }

        public string ModifiedAuthor { get; set; }

        public DateTime DueDate { get; set; }

        [XmlIgnore]
        public bool DueDateSpecified { get; set; }

        public string AssignedTo { get; set; }

        public string Stage { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// DocumentReferences, Comments and Viewpoints are likewise wrapped, with the viewpoint
        /// items named ViewPoint.
        /// </summary>
        [XmlArray("DocumentReferences"), XmlArrayItem("DocumentReference")]
        public DocumentReference[] DocumentReference { get; set; }

        [XmlArray("Comments"), XmlArrayItem("Comment")]
        public List<Comment> Comments { get; set; } = new List<Comment>();

        [XmlArray("Viewpoints"), XmlArrayItem("ViewPoint")]
        public List<ViewPoint> Viewpoints { get; set; } = new List<ViewPoint>();
    }

    /// <summary>
    /// 3.0 has no isExternal flag: an external reference is written as Url, an internal one as
    /// DocumentGuid.
    /// </summary>
    public partial class DocumentReference
    {
        [XmlAttribute]
        public string Guid { get; set; }

        /// <summary>
        /// isExternal and Item are not written themselves; DocumentGuid and Url below carry them.
        /// </summary>
        [XmlIgnore]
        public bool isExternal { get; set; }

        [XmlIgnore]
        public bool isExternalSpecified { get; set; }

        [XmlIgnore]
        public string Item { get; set; }

        public string DocumentGuid
        {
            // Only one of DocumentGuid and Url is non-null at a time, and the serializer leaves
            // out a null string element, so each reference writes at most one of the two.
            get { return isExternal ? null : Item; }
            // Reading sets Item and the flags: a DocumentGuid element gives isExternal false and a
            // Url element gives true, while a null value changes nothing. After reading
            // <Url>x</Url>, Url gives x and DocumentGuid gives null.
            set { if (value != null) { Item = value; isExternal = false; isExternalSpecified = true; } }
        }

        public string Url
        {
            get { return isExternal ? Item : null; }
            set { if (value != null) { Item = value; isExternal = true; isExternalSpecified = true; } }
        }

        public string Description { get; set; }
    }

    [XmlType("Comment30")]
    public partial class Comment : schema.Comment
    {
    }

    [XmlType("ViewPoint30")]
    public partial class ViewPoint : schema.ViewPoint
    {
    }

    [XmlRoot("ProjectInfo")]
    public partial class ProjectInfo : ln30.ProjectType
    {
        public ProjectInfo()
        {
        }

        public ProjectInfo(ln30.ProjectType type)
        {
            // Same cast rule as the Markup constructor; the Project object is shared, not copied.
            Project = ((ProjectInfo)type).Project;
        }

        /// <summary>
        /// Initialized so that ProjectId and Name work on a new object; a null Project makes them
        /// throw NullReferenceException.
        /// </summary>
        public Project Project { get; set; } = new Project();

        /// <summary>
        /// 3.0 keeps extensions in extensions.xml, so the schema name is not written.
        /// </summary>
        [XmlIgnore]
        public string ExtensionSchema { get; set; }

        /// <summary>
        /// Ignored so that the id and name are written once, inside the Project element.
        /// </summary>
        [XmlIgnore]
        public string ProjectId { get { return Project.ProjectId; } set { Project.ProjectId = value; } }

        [XmlIgnore]
        public string Name { get { return Project.Name; } set { Project.Name = value; } }
    }

    [XmlRoot("VisualizationInfo")]
    public partial class VisualizationInfo
    {
        [XmlAttribute]
        public string Guid { get; set; }

        public Components Components { get; set; }

        public OrthogonalCamera OrthogonalCamera { get; set; }

        public PerspectiveCamera PerspectiveCamera { get; set; }

        public void Save(string path)
        {
            // Uses a plain serializer for this type, so the cameras' AspectRatio is written,
            // unlike the 2.1 VisualizationInfo, whose serializer ignores it.
            XmlSerializerHelper.Save(this, path);
        }
    }

    public partial class Components
    {
        [XmlArrayItem("Component")]
        public List<Component> Selection { get; set; }
    }

    [XmlType("Component30")]
    public partial class Component : v21.Component
    {
    }

    public partial class OrthogonalCamera : OrthogonalCameraDTO
    {
    }

    public partial class PerspectiveCamera : PerspectiveCameraDTO
    {
    }

    public class XmlSerializers
    {
        public object DeserializeXml(byte[] xml, Type type)
        {
            // Delegates to XmlSerializerHelper, which builds a new XmlSerializer for the type on
            // each call.
            return XmlSerializerHelper.DeserializeXml(xml, type);
        }
    }
}
