/*
 * Reads and writes the OriginatingSystem, AuthoringToolId and IfcGuid strings of a v21 Component
 * held in m_Component, which is created with the wrapper or assigned by the factory; Schema returns
 * that same object.
 */
using weldavik.format.external.bcf.protocol.xml.schema.v21;

namespace weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper.v21.VisualizationInfo
{
	public class ComponentWrapper21 : IComponentWrapper
	{
		internal Component m_Component = new Component();

		/// <summary>
		/// How VisInfoParser marks a written component; the viewpoint file lists the components
		/// marked visible as visibility exceptions and the others as selected.
		/// </summary>
		public bool Selected { get; set; }

		public bool Visible { get; set; }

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
