/*
 * Wraps a schema ViewPoint for the v21 set: IsDeleted and Guid are read-only pass-throughs, while
 * ViewPointPath and SnapshotPath read and write its Viewpoint and Snapshot strings.
 */
using System;
using System.Collections.Generic;
using weldavik.format.external.bcf.protocol.xml.dto;
using weldavik.format.external.bcf.protocol.xml.schema;

namespace weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper.v21
{
	public class ViewPointWrapper21 : IViewPointWrapper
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

		public string Viewpoint
		{
			get { return ViewPointPath; }
			set { ViewPointPath = value; }
		}

		public string Snapshot
		{
			get { return SnapshotPath; }
			set { SnapshotPath = value; }
		}

		public bool HasSnapshot => !string.IsNullOrEmpty(SnapshotPath);

		/// <summary>
		/// Filled from the viewpoint file when a markup is read; the markup does not hold them.
		/// </summary>
		public OrthogonalCameraDTO OrthogonalCamera { get; set; }

		public PerspectiveCameraDTO PerspectiveCamera { get; set; }

		public IEnumerable<IComponentWrapper> Components { get; set; }
	}
}
