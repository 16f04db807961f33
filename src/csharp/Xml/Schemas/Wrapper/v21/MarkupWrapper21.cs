/*
 * Pairs a schema Markup with typed lists of its v21 topic, comment and viewpoint wrappers, which
 * WrapperFactory21 fills through the internal fields.
 */
using System.Collections.Generic;
using weldavik.format.external.bcf.protocol.xml.schema;

namespace weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper.v21
{
	public class MarkupWrapper21 : IMarkupWrapper
	{
		internal Markup m_markup;
		internal TopicWrapper21 m_topic;
		internal List<CommentWrapper21> m_comments = new List<CommentWrapper21>();
		internal List<ViewPointWrapper21> m_viewPoints = new List<ViewPointWrapper21>();

		public Markup SchemaMarkup
		{
			get { return m_markup; }
		}

		public ITopicWrapper Topic
		{
			get { return m_topic; }
		}

		public ICommentWrapper[] Comments
		{
			get { return m_comments.ToArray(); }
			// Replaces the list with the array's elements, each cast to CommentWrapper21 so other
			// types throw; reads return a new array, and the schema markup is not touched.
			set { m_comments = new List<CommentWrapper21>(); foreach (CommentWrapper21 wrapper in value) m_comments.Add(wrapper); }
		}

		public IViewPointWrapper[] ViewPoints
		{
			get { return m_viewPoints.ToArray(); }
			// Follows the same rules as Comments, with each element cast to ViewPointWrapper21.
			set { m_viewPoints = new List<ViewPointWrapper21>(); foreach (ViewPointWrapper21 wrapper in value) m_viewPoints.Add(wrapper); }
		}
	}
}
