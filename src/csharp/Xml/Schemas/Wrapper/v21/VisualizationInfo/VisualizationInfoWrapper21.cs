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
		/// The selected components of the viewpoint file, then the visible exceptions of a
		/// default visibility of false; each read wraps the stored components anew. A write puts
		/// the components marked visible under Visibility with DefaultVisibility false, and the
		/// others in the selection beside a DefaultVisibility of true when none is visible.
		/// </summary>
		public List<IComponentWrapper> Components
		{
			get
			{
				Components components = m_visualizationInfo.Components;
				List<Component> visible = components?.Visibility?.DefaultVisibility == false ? components.Visibility.Exceptions : null;
				return (components?.Selection ?? new List<Component>())
					.Select(c => (IComponentWrapper)new ComponentWrapper21() { m_Component = c })
					.Concat((visible ?? new List<Component>()).Select(c => new ComponentWrapper21() { m_Component = c, Visible = true })).ToList();
			}
			set
			{
				List<Component> visible = Schemas(value?.Where(c => (c as ComponentWrapper21)?.Visible == true));
				List<Component> selection = Schemas(value?.Where(c => (c as ComponentWrapper21)?.Visible != true));
				m_visualizationInfo.Components = value == null ? null : new Components
				{
					Selection = selection,
					Visibility = new Visibility { DefaultVisibility = visible == null, Exceptions = visible }
				};
			}
		}

		/// <summary>
		/// New schema components for the wrappers; none gives null, so no empty list is written.
		/// </summary>
		private static List<Component> Schemas(IEnumerable<IComponentWrapper> components)
		{
			List<Component> schemas = components?.Select(c => new Component { IfcGuid = c.IfcGuid, OriginatingSystem = c.OriginatingSystem, AuthoringToolId = c.AuthoringToolId }).ToList();
			return schemas?.Count > 0 ? schemas : null;
		}
	}
}
