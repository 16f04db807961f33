/*
 * Wraps a v21 VisualizationInfo and offers its perspective and orthogonal cameras as camera
 * wrappers built on every read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using weldavik.format.external.bcf.protocol.xml.schema.v21;

namespace weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper.v21.VisualizationInfo
{
	public class VisualizationInfoWrapper21 : IVisualizationInfoWrapper
	{
		internal protocol.xml.schema.v21.VisualizationInfo m_visualizationInfo;

		public protocol.xml.schema.v21.VisualizationInfo Schema
		{
			get { return m_visualizationInfo; }
		}

		public bool IsDeleted
		{
			get { return false; }
		}

		public string Guid
		{
			get { return m_visualizationInfo.Guid; }
			set { m_visualizationInfo.Guid = value; }
		}

		public IPerspectiveCameraWrapper PerspectiveCamera
		{
			get
			{
				// A new wrapper comes back even when no camera is stored, so check its Schema for
				// null before reading ViewPoint or other members.
				return new PerspectiveCameraWrapper21() { Schema = m_visualizationInfo.PerspectiveCamera };
			}
			set
			{
				// A null value clears the camera, and a wrapper of another version fails this
				// cast.
				var camera = (PerspectiveCameraWrapper21)value;
				m_visualizationInfo.PerspectiveCamera = camera == null ? null : camera.Schema;
			}
		}
		public IOrthogonalCameraWrapper OrthogonalCamera
		{
			get
			{
				// OrthogonalCameraWrapper21.Schema has no setter, so the internal field is
				// assigned directly.
				return new OrthogonalCameraWrapper21() { m_OrthogonalCamera = m_visualizationInfo.OrthogonalCamera };
			}
			set
			{
				var camera = (OrthogonalCameraWrapper21)value;
				m_visualizationInfo.OrthogonalCamera = camera == null ? null : camera.Schema;
			}
		}

		/// <summary>
		/// The selected components of the viewpoint file; each read wraps the stored components
		/// anew, and a write replaces the selection.
		/// </summary>
		public List<IComponentWrapper> Components
		{
			get
			{
				return (m_visualizationInfo.Components?.Selection ?? new List<Component>())
					.Select(c => (IComponentWrapper)new ComponentWrapper21() { m_Component = c }).ToList();
			}
			set
			{
				m_visualizationInfo.Components = value == null ? null : new Components
				{
					Selection = value.Select(c => new Component { IfcGuid = c.IfcGuid, OriginatingSystem = c.OriginatingSystem, AuthoringToolId = c.AuthoringToolId }).ToList()
				};
			}
		}
	}
}
