/*
 * Exposes a v30 PerspectiveCamera through IPerspectiveCameraWrapper and converts its point and
 * vectors to and from the XML DTO types on each access, while AspectRatio and FieldOfView pass
 * straight through.
 */
using weldavik.format.external.bcf.protocol.xml.dto;
using weldavik.format.external.bcf.protocol.xml.schema.v30;

namespace weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper.v30.VisualizationInfo
{
	public class PerspectiveCameraWrapper30 : IPerspectiveCameraWrapper
	{
		internal PerspectiveCamera m_PerspectiveCamera;

		public PerspectiveCamera Schema
		{
			get { return m_PerspectiveCamera; }
			// Unlike the orthogonal wrapper, Schema has a setter, which VisualizationInfoWrapper30
			// uses to attach the stored camera; if it is set to null, the other properties throw
			// NullReferenceException.
			set { m_PerspectiveCamera = value; }
		}

		public PointDTO ViewPoint
		{
			get { return new PointDTO(m_PerspectiveCamera.CameraViewPoint); }

			set { m_PerspectiveCamera.CameraViewPoint = new PointDTO(value); }
		}

		public VectorDTO Direction
		{
			get { return new VectorDTO(m_PerspectiveCamera.CameraDirection); }
			set { m_PerspectiveCamera.CameraDirection = new VectorDTO(value); }
		}

		public VectorDTO UpVector
		{
			get { return new VectorDTO(m_PerspectiveCamera.CameraUpVector); }

			set { m_PerspectiveCamera.CameraUpVector = new VectorDTO(value); }
		}

		public double AspectRatio
		{
			get { return m_PerspectiveCamera.AspectRatio; }

			set { m_PerspectiveCamera.AspectRatio = value; }
		}

		public double FieldOfView
		{
			get { return m_PerspectiveCamera.FieldOfView; }

			set { m_PerspectiveCamera.FieldOfView = value; }
		}
	}
}
