/*
 * Pairs a v30 Markup with typed lists of its topic, comment and viewpoint wrappers, which
 * WrapperFactory30 fills through the internal fields.
 */
using System.Collections.Generic;
using weldavik.format.external.bcf.protocol.xml.schema.v30;

namespace weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper.v30
{
	public class MarkupWrapper30 : IMarkupWrapper
	{
		internal Markup m_markup;
		internal TopicWrapper30 m_topic;
		internal List<CommentWrapper30> m_comments = new List<CommentWrapper30>();
		internal List<ViewPointWrapper30> m_viewPoints = new List<ViewPointWrapper30>();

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
			// Replaces the list with the array's elements, each cast to CommentWrapper30 so other
			// types throw; reads return a new array, and the schema markup is not touched.
			set { m_comments = new List<CommentWrapper30>(); foreach (CommentWrapper30 wrapper in value) m_comments.Add(wrapper); }
		}

		public IViewPointWrapper[] ViewPoints
		{
			get { return m_viewPoints.ToArray(); }
			// Follows the same rules as Comments, with each element cast to ViewPointWrapper30.
			set { m_viewPoints = new List<ViewPointWrapper30>(); foreach (ViewPointWrapper30 wrapper in value) m_viewPoints.Add(wrapper); }
		}
	}
}
