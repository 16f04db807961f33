/*
 * Exposes a v30 schema Comment through ICommentWrapper. Each property reads or writes the wrapped
 * m_comment directly, so changes land in the same object that SchemaComment returns. The class has
 * no constructor logic, so m_comment must be assigned before any property is used, as
 * WrapperFactory30.CreateComment does.
 */
using System;
using weldavik.format.external.bcf.protocol.xml.schema.v30;

namespace weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper.v30
{
	public class CommentWrapper30 : ICommentWrapper
	{
		internal Comment m_comment;

		public Comment SchemaComment
		{
			get { return m_comment; }
		}

		public string Comment1
		{
			get { return m_comment.Comment1; }
			set { m_comment.Comment1 = value; }
		}

		public string ViewPointGuid
		{
			// This value is derived and read-only: GuidHelper.GetGuidFromUri is applied to
			// ViewpointReference on each read, and a comment made by CreateComment has that
			// reference set to null.
			get { return GuidHelper.GetGuidFromUri(m_comment.ViewpointReference); }
		}

		public string Guid
		{
			get { return m_comment.Guid; }
			set { m_comment.Guid = value; }
		}

		public DateTime Date
		{
			get { return m_comment.Date; }
			set { m_comment.Date = value; }
		}

		public string Author
		{
			get { return m_comment.Author; }
			set { m_comment.Author = value; }
		}

		public DateTime ModifiedDate
		{
			get
			{
				return m_comment.ModifiedDate;
			}
			set
			{
				m_comment.ModifiedDate = value;
			}
		}

		public bool ModifiedDateSpecified
		{
			get
			{
				return m_comment.ModifiedDateSpecified;
			}
			set
			{
				m_comment.ModifiedDateSpecified = value;
			}
		}

		public string ModifiedAuthor
		{
			get
			{
				return m_comment.ModifiedAuthor;
			}
			set
			{
				m_comment.ModifiedAuthor = value;
			}
		}
	}
}
