/*
 * Wraps a v30 ViewPoint: IsDeleted and Guid are read-only pass-throughs, while ViewPointPath and
 * SnapshotPath read and write the viewpoint's Viewpoint and Snapshot strings.
 */
using System;
using weldavik.format.external.bcf.protocol.xml.schema.v30;

namespace weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper.v30
{
	public class ViewPointWrapper30 : IViewPointWrapper
	{
		internal ViewPoint m_viewPoint;

		public ViewPoint SchemaViewPoint
		{
			get { return m_viewPoint; }
		}

		public bool IsDeleted
		{
			get { return m_viewPoint.IsDeleted; }
		}

		public string Guid
		{
			// There is no setter, so the Guid can only be changed on the schema ViewPoint itself.
			get { return m_viewPoint.Guid; }
		}

		public string ViewPointPath
		{
			get
			{
				return m_viewPoint.Viewpoint;
			}
			set
			{
				m_viewPoint.Viewpoint = value;
			}
		}

		public string SnapshotPath
		{
			get
			{
				return m_viewPoint.Snapshot;
			}
			set
			{
				m_viewPoint.Snapshot = value;
			}
		}
	}
}
