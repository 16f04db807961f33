/*
 * Presents a schema Topic through ITopicWrapper for the v21 wrapper set. Nearly every property
 * passes straight through to m_topic, so writes change the object that SchemaTopic returns.
 * Document references are the exception: the setter keeps them only in the wrapper's own
 * m_references array and leaves the topic alone. IsDeleted and Index are constants rather than
 * stored values.
 */
using System;
using weldavik.format.external.bcf.protocol.xml.schema;

namespace weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper.v21
{
	public class TopicWrapper21 : ITopicWrapper
	{
		internal Topic m_topic;
		internal DocumentReferenceWrapper21[] m_references;

		public Topic SchemaTopic
		{
			get { return m_topic; }
		}

		object ITopicWrapper.SchemaTopic => m_topic;

		public bool IsDeleted
		{
			// Fixed at false, whatever the wrapped topic holds.
			get { return false; }
		}

		public string Guid
		{
			get { return m_topic.Guid; }
			set { m_topic.Guid = value; }
		}

		public string Title
		{
			get { return m_topic.Title; }
			set { m_topic.Title = value; }
		}

		public string Description
		{
			get { return m_topic.Description; }
			set { m_topic.Description = value; }
		}

		public string TopicType
		{
			get { return m_topic.TopicType; }
			set { m_topic.TopicType = value; }
		}

		public string TopicStatus
		{
			get { return m_topic.TopicStatus; }
			set { m_topic.TopicStatus = value; }
		}

		public DateTime CreationDate
		{
			get { return m_topic.CreationDate; }
			set { m_topic.CreationDate = value; }
		}

		public string CreationAuthor
		{
			get { return m_topic.CreationAuthor; }
			set { m_topic.CreationAuthor = value; }
		}

		public string AssignedTo
		{
			get { return m_topic.AssignedTo; }
			set { m_topic.AssignedTo = value; }
		}

		public string Stage
		{
			get { return m_topic.Stage; }
			set { m_topic.Stage = value; }
		}

		public string Priority
		{
			get { return m_topic.Priority; }
			set { m_topic.Priority = value; }
		}

		public DateTime DueDate
		{
			get { return m_topic.DueDate; }
			set { m_topic.DueDate = value; }
		}

		/// <summary>
		/// Stored separately from DueDate; assigning DueDate does not change this flag.
		/// </summary>
		public bool DueDateSpecified
		{
			get { return m_topic.DueDateSpecified; }
			set { m_topic.DueDateSpecified = value; }
		}

		public string[] ReferenceLink
		{
			get { return m_topic.ReferenceLink; }
			set { m_topic.ReferenceLink = value; }
		}

		public string[] Labels
		{
			get { return m_topic.Labels; }
			set { m_topic.Labels = value; }
		}

		public DateTime ModifiedDate
		{
			get { return m_topic.ModifiedDate; }
			set { m_topic.ModifiedDate = value; }
		}

		public string ModifiedAuthor
		{
			get { return m_topic.ModifiedAuthor; }
			set { m_topic.ModifiedAuthor = value; }
		}

		public bool ModifiedDateSpecified
		{
			get { return m_topic.ModifiedDateSpecified; }
			set { m_topic.ModifiedDateSpecified = value; }
		}

		public IDocumentReferenceWrapper[] DocumentReference
		{
			// Returns the internal array itself, which may be null, so editing its slots edits the
			// wrapper's references.
			get { return m_references; }
			set {
				// The as cast turns any element that is not a DocumentReferenceWrapper21 into a
				// null slot instead of throwing; for example, an array holding one v30 and one v21
				// wrapper is stored as [null, v21 wrapper].
				if (value != null)
				{
					m_references = new DocumentReferenceWrapper21[value.Length];
					for (int i = 0; i < value.Length; ++i)
					{
						m_references[i] = value[i] as DocumentReferenceWrapper21;
					}
				}
				else
				{
					// A null input leaves m_references null, which WrapperFactory21.CreateMarkup
					// treats as an empty list.
					m_references = null;
				}
			}
		}

		/// <summary>
		/// Read-only and fixed at 1 for every topic.
		/// </summary>
		public int Index { get; } = 1;
	}
}
