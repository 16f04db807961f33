/*
 * BCF 2.1 viewpoint file (.bcfv): Guid, the selected and visible components and the cameras.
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

        /// <summary>
        /// 2.1 cameras have no AspectRatio, so the serializer leaves it out.
        /// </summary>
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(VisualizationInfo), WithoutAspectRatio());

        private static XmlAttributeOverrides WithoutAspectRatio()
        {
            var overrides = new XmlAttributeOverrides();
            overrides.Add(typeof(OrthogonalCameraDTO), nameof(OrthogonalCameraDTO.AspectRatio), new XmlAttributes { XmlIgnore = true });
            overrides.Add(typeof(PerspectiveCameraDTO), nameof(PerspectiveCameraDTO.AspectRatio), new XmlAttributes { XmlIgnore = true });
            return overrides;
        }

        public void Save(string path)
        {
            XmlSerializerHelper.Save(this, path, Serializer);
        }
    }

    public partial class Components
    {
        [XmlArrayItem("Component")]
        public List<Component> Selection { get; set; }

        public Visibility Visibility { get; set; }
    }

    /// <summary>
    /// The components' visibility: DefaultVisibility for all, and the Exceptions to it.
    /// </summary>
    public partial class Visibility
    {
        [XmlAttribute]
        public bool DefaultVisibility { get; set; }

        [XmlArrayItem("Component")]
        public List<Component> Exceptions { get; set; }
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
    /// ViewToWorldScale; Save leaves out the AspectRatio.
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
