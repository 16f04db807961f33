/*
 * Reads and writes the OriginatingSystem, AuthoringToolId and IfcGuid strings of a v30 Component
 * held in m_Component, which must be assigned before any property is used; Schema returns that
 * same object.
 */
using weldavik.format.external.bcf.protocol.xml.schema.v30;

namespace weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper.v30.VisualizationInfo
{
	public class ComponentWrapper30 : IComponentWrapper
	{
		internal Component m_Component;

		public Component Schema
		{
			get
			{
				return m_Component;
			}
		}

		public string OriginatingSystem
		{
			get
			{
				return m_Component.OriginatingSystem;
			}
			set
			{
				m_Component.OriginatingSystem = value;
			}
		}

		public string AuthoringToolId
		{
			get
			{
				return m_Component.AuthoringToolId;
			}

			set
			{
				m_Component.AuthoringToolId = value;
			}
		}

		public string IfcGuid
		{
			get
			{
				return m_Component.IfcGuid;
			}

			set
			{
				m_Component.IfcGuid = value;
			}
		}
	}
}
