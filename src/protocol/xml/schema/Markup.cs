/*
 * BCF 2.1 markup.bcf and project.bcfp, in the element and attribute names of BCF-XML 2.1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper.v21;
using ln21 = weldavik.format.bcf.v21;

namespace weldavik.format.external.bcf.protocol.xml.schema
{
    [XmlRoot("Markup")]
    public partial class Markup : ln21.MarkupType
    {
        public Markup()
        {
        }

        /// <summary>
        /// Takes over the content of a markup read by MarkupType.Load.
        /// </summary>
        public Markup(ln21.MarkupType type)
        {
            // The cast throws InvalidCastException unless the object's runtime type is this
            // Markup. The topic and the lists are shared with that object, not copied.
            var markup = (Markup)type;
            Topic = markup.Topic;
            Comments = markup.Comments;
            Viewpoints = markup.Viewpoints;
        }

        public Markup(Topic topic, IList<CommentWrapper21> comments, IList<ViewPointWrapper21> viewPoints)
        {
            Topic = topic;
            // Each wrapper gives its schema object, in input order; a null list throws
            // ArgumentNullException from Select.
            Comments = comments.Select(c => c.SchemaComment).ToList();
            Viewpoints = viewPoints.Select(v => v.SchemaViewPoint).ToList();
        }

        public Topic Topic { get; set; }

        /// <summary>
        /// XmlElement on the list writes each comment as a repeated Comment element straight under
        /// Markup, with no wrapping element; Viewpoints below works the same way.
        /// </summary>
        [XmlElement("Comment")]
        public List<Comment> Comments { get; set; } = new List<Comment>();

        [XmlElement("Viewpoints")]
        public List<ViewPoint> Viewpoints { get; set; } = new List<ViewPoint>();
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
        /// ReferenceLink is written as repeated elements with no wrapper, and Labels likewise; the
        /// 3.0 Topic wraps them in ReferenceLinks and Labels elements.
        /// </summary>
        [XmlElement("ReferenceLink")]
        public string[] ReferenceLink { get; set; }

        public string Title { get; set; }

        public string Priority { get; set; }

        [XmlElement("Labels")]
        public string[] Labels { get; set; }

        /// <summary>
        /// There is no Specified flag, so CreationDate is always written, as DateTime.MinValue when
        /// unset.
        /// </summary>
        public DateTime CreationDate { get; set; }

        public string CreationAuthor { get; set; }

        public DateTime ModifiedDate { get; set; }

        /// <summary>
        /// XmlSerializer writes ModifiedDate only while ModifiedDateSpecified is true, and sets the
        /// flag when it reads the element. DueDate and isExternal follow the same rule.
        /// </summary>
        [XmlIgnore]
        public bool ModifiedDateSpecified { get; set; }

        public string ModifiedAuthor { get; set; }

        public DateTime DueDate { get; set; }

        [XmlIgnore]
        public bool DueDateSpecified { get; set; }

        public string AssignedTo { get; set; }

        public string Stage { get; set; }

        public string Description { get; set; }

        [XmlElement("DocumentReference")]
        public TopicDocumentReference[] DocumentReference { get; set; }
    }

    public partial class TopicDocumentReference
    {
        [XmlAttribute]
        public string Guid { get; set; }

        [XmlAttribute]
        public bool isExternal { get; set; }

        [XmlIgnore]
        public bool isExternalSpecified { get; set; }

        [XmlElement("ReferencedDocument")]
        public string Item { get; set; }

        public string Description { get; set; }
    }

    /// <summary>
    /// A comment; 3.0 uses the same elements.
    /// </summary>
    public partial class Comment
    {
        [XmlAttribute]
        public string Guid { get; set; }

        public DateTime Date { get; set; }

        public string Author { get; set; }

        /// <summary>
        /// Named Comment1 because C# forbids a member named like its enclosing type; the element
        /// name is still Comment.
        /// </summary>
        [XmlElement("Comment")]
        public string Comment1 { get; set; }

        /// <summary>
        /// The viewpoint element, written only when ViewpointReference is set.
        /// </summary>
        [XmlElement("Viewpoint")]
        public GuidReference ViewpointElement
        {
            // A new GuidReference is built on each read, and returning null makes the serializer
            // leave the Viewpoint element out. Reading <Viewpoint Guid="x"/> stores x in
            // ViewpointReference, and an element without Guid stores null.
            get { return ViewpointReference == null ? null : new GuidReference { Guid = ViewpointReference }; }
            set { ViewpointReference = value?.Guid; }
        }

        public DateTime ModifiedDate { get; set; }

        [XmlIgnore]
        public bool ModifiedDateSpecified { get; set; }

        public string ModifiedAuthor { get; set; }

        [XmlIgnore]
        public string ViewpointReference { get; set; }

        /// <summary>
        /// Not serialized; only the Guid reference above reaches the markup.
        /// </summary>
        [XmlIgnore]
        public byte[] Viewpoint { get; set; }
    }

    public class GuidReference
    {
        [XmlAttribute]
        public string Guid { get; set; }
    }

    /// <summary>
    /// A viewpoint entry of a markup; 3.0 uses the same elements.
    /// </summary>
    public partial class ViewPoint
    {
        [XmlAttribute]
        public string Guid { get; set; }

        public string Viewpoint { get; set; }

        public string Snapshot { get; set; }

        /// <summary>
        /// Never written or read by the serializer.
        /// </summary>
        [XmlIgnore]
        public bool IsDeleted { get; set; }
    }

    [XmlRoot("ProjectExtension")]
    public partial class ProjectExtension : ln21.ProjectType
    {
        public ProjectExtension()
        {
        }

        public ProjectExtension(ln21.ProjectType type)
        {
            // Same cast rule as the Markup constructor; Project is taken over by reference.
            var project = (ProjectExtension)type;
            Project = project.Project;
            ExtensionSchema = project.ExtensionSchema;
        }

        /// <summary>
        /// Initialized so that ProjectId and Name work on a new object; setting Project to null
        /// makes them throw NullReferenceException.
        /// </summary>
        public Project Project { get; set; } = new Project();

        public string ExtensionSchema { get; set; }

        /// <summary>
        /// Ignored so that the id and name are written once, inside the Project element, with
        /// ProjectId as its attribute.
        /// </summary>
        [XmlIgnore]
        public string ProjectId { get { return Project.ProjectId; } set { Project.ProjectId = value; } }

        [XmlIgnore]
        public string Name { get { return Project.Name; } set { Project.Name = value; } }
    }

    public class Project
    {
        [XmlAttribute]
        public string ProjectId { get; set; }

        public string Name { get; set; }
    }
}
