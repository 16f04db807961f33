/*
 * BCF 2.1 viewpoint file (.bcfv): Guid, the selected components and the cameras.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using weldavik.format.external.bcf.protocol.xml.dto;

namespace weldavik.format.external.bcf.protocol.xml.schema.v21
{
    [XmlRoot("VisualizationInfo")]
    public partial class VisualizationInfo
    {
        [XmlAttribute]
        public string Guid { get; set; }

        public Components Components { get; set; }

        public OrthogonalCamera OrthogonalCamera { get; set; }

        public PerspectiveCamera PerspectiveCamera { get; set; }

        public void Save(string path)
        {
            XmlSerializerHelper.Save(this, path);
        }
    }

    public partial class Components
    {
        [XmlArrayItem("Component")]
        public List<Component> Selection { get; set; }
    }

    public partial class Component
    {
        [XmlAttribute]
        public string IfcGuid { get; set; }

        public string OriginatingSystem { get; set; }

        public string AuthoringToolId { get; set; }
    }

    /// <summary>
    /// Camera elements in BCF order: CameraViewPoint, CameraDirection, CameraUpVector,
    /// ViewToWorldScale, AspectRatio.
    /// </summary>
    public partial class OrthogonalCamera : OrthogonalCameraDTO
    {
    }

    public partial class PerspectiveCamera : PerspectiveCameraDTO
    {
    }

    public class XmlSerializers
    {
        public object DeserializeXml(byte[] xml, Type type)
        {
            return XmlSerializerHelper.DeserializeXml(xml, type);
        }
    }
}
