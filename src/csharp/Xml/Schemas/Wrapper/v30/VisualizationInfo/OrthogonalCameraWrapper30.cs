/*
 * Exposes a v30 OrthogonalCamera through IOrthogonalCameraWrapper and converts its point and
 * vectors to and from the XML DTO types on each access, while AspectRatio and ViewToWorldScale
 * pass straight through.
 */
using weldavik.format.external.bcf.protocol.xml.dto;
using weldavik.format.external.bcf.protocol.xml.schema.v30;

namespace weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper.v30.VisualizationInfo
{
	public class OrthogonalCameraWrapper30 : IOrthogonalCameraWrapper
	{
		internal OrthogonalCamera m_OrthogonalCamera;

		public OrthogonalCamera Schema
		{
			get { return m_OrthogonalCamera; }
		}

		public PointDTO ViewPoint
		{
			// Each read constructs a new PointDTO from CameraViewPoint, and each write stores a
			// new PointDTO built from the value, so the wrapper never hands out the instance it
			// stores; the vectors below work the same way.
			get { return new PointDTO(m_OrthogonalCamera.CameraViewPoint); }

			set { m_OrthogonalCamera.CameraViewPoint = new PointDTO(value); }
		}

		public VectorDTO Direction
		{
			get { return new VectorDTO(m_OrthogonalCamera.CameraDirection); }
			set { m_OrthogonalCamera.CameraDirection = new VectorDTO(value); }
		}

		public VectorDTO UpVector
		{
			get { return new VectorDTO(m_OrthogonalCamera.CameraUpVector); }

			set { m_OrthogonalCamera.CameraUpVector = new VectorDTO(value); }
		}

		public double AspectRatio
		{
			get { return m_OrthogonalCamera.AspectRatio; }

			set { m_OrthogonalCamera.AspectRatio = value; }
		}

		public double ViewToWorldScale
		{
			get { return m_OrthogonalCamera.ViewToWorldScale; }

			set { m_OrthogonalCamera.ViewToWorldScale = value; }
		}
	}
}
