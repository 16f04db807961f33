/*
 * Converts viewpoints in both directions between schema wrappers and ViewPointDTO objects. Reading
 * copies camera data, the viewpoint file name and the selected components. It also loads the
 * snapshot image bytes from the topic directory and refuses any snapshot path that resolves
 * outside it. A viewpoint that fails to convert is recorded as an error and left out, while the
 * rest continue. Writing builds ViewpointWrapper objects with a GUID, a snapshot file name and at
 * most one camera; components are not written here, and VisInfoParser builds those from the same
 * DTOs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper;
using weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper.bcf21;
using weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper.bcf30;
using weldavik.format.external.bcf.protocol.xml.dto;
using weldavik.format.external.bcf.protocol.xml.interfaces;
using weldavik.format.external.bcf.protocol.xml.messaging;
using weldavik.format.external.bcf.protocol.xml.schema;
using System.IO;
using weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper.v21.VisualizationInfo;
using weldavik.format.external.bcf.csharp.Xml.Schemas.Wrapper.v30.VisualizationInfo;

namespace weldavik.format.external.bcf.protocol.xml.Parser
{
    public class ViewPointParser : IViewPointParser
    {
        #region IViewPointParser implementation
        /// <summary>
        /// Returns a result whose list holds the converted viewpoints in input order and whose
        /// errors hold one entry per distinct failure message. The topic directory is put verbatim
        /// in front of each snapshot name, so it must end with a separator.
        /// </summary>
        public ResultDTO<IList<ViewPointDTO>> ParseSchemaViewPoints(IList<IViewPointWrapper> schemaViewPoints, string topicDirectory, string bcfVersion)
        {
            ResultDTO<IList<ViewPointDTO>> result = new ResultDTO<IList<ViewPointDTO>>(new List<ViewPointDTO>());

            // A null list is not an error: the empty list is returned with no errors.
            if (schemaViewPoints == null)
                return result;

            foreach (IViewPointWrapper schemaViewPoint in schemaViewPoints)
            {
                ViewPointDTO viewPointDTO;
                try
                {
                    // Each camera and each of its vectors is copied only when present, so a
                    // viewpoint with no orthogonal camera gets a null OrthogonalCamera rather than
                    // an empty one.
                    viewPointDTO = new ViewPointDTO
                    {
                        Id = schemaViewPoint.Guid.ToString(),
                        OrthogonalCamera = schemaViewPoint.OrthogonalCamera == null ? null : new OrthogonalCameraDTO
                        {
                            CameraDirection = schemaViewPoint.OrthogonalCamera.CameraDirection == null ? null : new VectorDTO
                            {
                                X = schemaViewPoint.OrthogonalCamera.CameraDirection.X,
                                Y = schemaViewPoint.OrthogonalCamera.CameraDirection.Y,
                                Z = schemaViewPoint.OrthogonalCamera.CameraDirection.Z
                            },
                            CameraUpVector = schemaViewPoint.OrthogonalCamera.CameraUpVector == null ? null : new VectorDTO
                            {
                                X = schemaViewPoint.OrthogonalCamera.CameraUpVector.X,
                                Y = schemaViewPoint.OrthogonalCamera.CameraUpVector.Y,
                                Z = schemaViewPoint.OrthogonalCamera.CameraUpVector.Z
                            },
                            CameraViewPoint = schemaViewPoint.OrthogonalCamera.CameraViewPoint == null ? null : new PointDTO
                            {
                                X = schemaViewPoint.OrthogonalCamera.CameraViewPoint.X,
                                Y = schemaViewPoint.OrthogonalCamera.CameraViewPoint.Y,
                                Z = schemaViewPoint.OrthogonalCamera.CameraViewPoint.Z
                            },
                            ViewToWorldScale = schemaViewPoint.OrthogonalCamera.ViewToWorldScale,
                            AspectRatio = schemaViewPoint.OrthogonalCamera.AspectRatio
                        },
                        PerspectiveCamera = schemaViewPoint.PerspectiveCamera == null ? null : new PerspectiveCameraDTO
                        {
                            CameraDirection = schemaViewPoint.PerspectiveCamera.CameraDirection == null ? null : new VectorDTO
                            {
                                X = schemaViewPoint.PerspectiveCamera.CameraDirection.X,
                                Y = schemaViewPoint.PerspectiveCamera.CameraDirection.Y,
                                Z = schemaViewPoint.PerspectiveCamera.CameraDirection.Z
                            },
                            CameraUpVector = schemaViewPoint.PerspectiveCamera.CameraUpVector == null ? null : new VectorDTO
                            {
                                X = schemaViewPoint.PerspectiveCamera.CameraUpVector.X,
                                Y = schemaViewPoint.PerspectiveCamera.CameraUpVector.Y,
                                Z = schemaViewPoint.PerspectiveCamera.CameraUpVector.Z
                            },
                            CameraViewPoint = schemaViewPoint.PerspectiveCamera.CameraViewPoint == null ? null : new PointDTO
                            {
                                X = schemaViewPoint.PerspectiveCamera.CameraViewPoint.X,
                                Y = schemaViewPoint.PerspectiveCamera.CameraViewPoint.Y,
                                Z = schemaViewPoint.PerspectiveCamera.CameraViewPoint.Z
                            },
                            FieldOfView = schemaViewPoint.PerspectiveCamera.FieldOfView,
                            AspectRatio = schemaViewPoint.PerspectiveCamera.AspectRatio
                        },
                        Snapshot = GetSnapshot(schemaViewPoint, topicDirectory),
                        ViewPointFileName = schemaViewPoint.Viewpoint,
                        SelectedComponents = new List<ComponentDTO>(),
                        IsDeleted = false
                    };
                }
                catch (Exception e)
                {
                    // Only this viewpoint is dropped. ResultDTO keeps one error per message, so
                    // repeated identical failures show once.
                    result.AddError(new ErrorDTO(ErrorDTO.ErrorType.Xml, e.Message, e));
                    continue;
                }

                // Components are copied outside the try block, so an exception while reading them
                // leaves the method instead of being recorded.
                if (schemaViewPoint.Components != null)
                {
                    foreach (IComponentWrapper schemaComp in schemaViewPoint.Components)
                    {
                        // NOTE: Order of cases important here!
                        if (schemaComp is ComponentWrapper30 compBcf30)
                        {
                            // Version 3.0 components keep all three identifiers.
                            viewPointDTO.SelectedComponents.Add(new ComponentDTO
                            {
                                AuthoringToolId = compBcf30.AuthoringToolId,
                                IfcGuid = compBcf30.IfcGuid,
                                OriginatingSystem = compBcf30.OriginatingSystem
                            });
                        }
                        else if (schemaComp is ComponentWrapper21 compBcf21)
                        {
                            // Version 2.1 components keep all three identifiers too. A component
                            // of neither type is skipped without an error.
                            viewPointDTO.SelectedComponents.Add(new ComponentDTO{IfcGuid = compBcf21.IfcGuid,
                                OriginatingSystem = compBcf21.OriginatingSystem, AuthoringToolId = compBcf21.AuthoringToolId});
                        }
                    }
                }

                result.Result.Add(viewPointDTO);
            }
            return result;
        }

        /// <summary>
        /// Returns the snapshot file's bytes. It returns null when the viewpoint has no snapshot,
        /// when the path leaves the topic directory, or when reading fails.
        /// </summary>
        private byte[] GetSnapshot(IViewPointWrapper viewPoint, string topicDirectory)
        {
            if (!viewPoint.HasSnapshot)
                return null;

            try
            {
                // This is plain concatenation: directory /data/topic/ and snapshot snap.png give
                // /data/topic/snap.png, but /data/topic and snap.png would give
                // /data/topicsnap.png.
                string snapshotPath = topicDirectory + viewPoint.Snapshot;
                if (!IsInsideDirectory(topicDirectory, snapshotPath))
                    return null;

                var fileInfo = new FileInfo(snapshotPath);

                // The read runs under Library.LockObject, so it cannot overlap other work that
                // holds the same lock.
                lock (Library.LockObject)
                {
                    var snapshot = new byte[fileInfo.Length];
                    using (var stream = fileInfo.OpenRead())
                        stream.Read(snapshot, 0, snapshot.Length);
                    return snapshot;
                }
            }
            catch
            {
                // Any exception, including a missing file or denied access, is swallowed and
                // reported as no snapshot.
                return null;
            }
        }

        /// <summary>
        /// Both paths are made absolute before the prefix test, so steps such as ../ in the file
        /// path are resolved before containment is checked.
        /// </summary>
        private static bool IsInsideDirectory(string directory, string filePath)
        {
            // A null or empty directory stands for the current working directory.
            string baseDirectory = Path.GetFullPath(string.IsNullOrEmpty(directory) ? "." : directory);
            // The trailing separator stops a sibling folder with a longer name from passing: base
            // /data/topic/ is not a prefix of /data/topic2/a.png, while /data/topic would be.
            if (!baseDirectory.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseDirectory += Path.DirectorySeparatorChar;
            // Case is ignored, so /Data/Topic/ and /data/topic/ count as the same base.
            return Path.GetFullPath(filePath).StartsWith(baseDirectory, StringComparison.OrdinalIgnoreCase);
        }
        #endregion

        #region parse to schema
        /// <summary>
        /// Each DTO becomes one wrapper, in input order; a null list throws from the foreach.
        /// </summary>
        public IList<IViewPointWrapper> ParseManyViewPointDTOs(IList<ViewPointDTO> viewPointDTOs)
        {
            List<IViewPointWrapper> result = new List<IViewPointWrapper>();

            foreach (ViewPointDTO viewpointDTO in viewPointDTOs)
            {
                // Guid.Parse throws on an id that is not a GUID, which aborts the whole list. A
                // 10-byte snapshot for id 3f2504e0-4f89-11d3-9a0c-0305e82c3301 gives the name
                // 3f2504e0-4f89-11d3-9a0c-0305e82c3301.jpeg, while null or empty bytes give null.
                IViewPointWrapper viewpointWrapper = new ViewpointWrapper
                {
                    Guid = Guid.Parse(viewpointDTO.Id),
                    Snapshot = viewpointDTO.Snapshot?.Length > 0 ? $"{viewpointDTO.Id}.jpeg" : null,
                    Viewpoint = viewpointDTO.ViewPointFileName,
                };

                // Only one camera is written: an orthogonal camera wins, and the perspective
                // camera is used only when there is no orthogonal one. Its direction, up vector
                // and view point are read without null checks, so all three must be present.
                if (viewpointDTO.OrthogonalCamera != null)
                {
                    viewpointWrapper.OrthogonalCamera = new OrthogonalCameraDTO
                    {
                        AspectRatio = viewpointDTO.OrthogonalCamera.AspectRatio,
                        CameraDirection = new VectorDTO
                        {
                            X = viewpointDTO.OrthogonalCamera.CameraDirection.X,
                            Y = viewpointDTO.OrthogonalCamera.CameraDirection.Y,
                            Z = viewpointDTO.OrthogonalCamera.CameraDirection.Z
                        },
                        CameraUpVector = new VectorDTO
                        {
                            X = viewpointDTO.OrthogonalCamera.CameraUpVector.X,
                            Y = viewpointDTO.OrthogonalCamera.CameraUpVector.Y,
                            Z = viewpointDTO.OrthogonalCamera.CameraUpVector.Z
                        },
                        CameraViewPoint = new PointDTO
                        {
                            X = viewpointDTO.OrthogonalCamera.CameraViewPoint.X,
                            Y = viewpointDTO.OrthogonalCamera.CameraViewPoint.Y,
                            Z = viewpointDTO.OrthogonalCamera.CameraViewPoint.Z
                        },
                        ViewToWorldScale = viewpointDTO.OrthogonalCamera.ViewToWorldScale
                    };
                }
                else if (viewpointDTO.PerspectiveCamera != null)
                {
                    // AspectRatio is carried over in both directions.
                    viewpointWrapper.PerspectiveCamera = new PerspectiveCameraDTO
                    {
                        AspectRatio = viewpointDTO.PerspectiveCamera.AspectRatio,
                        CameraDirection = new VectorDTO
                        {
                            X = viewpointDTO.PerspectiveCamera.CameraDirection.X,
                            Y = viewpointDTO.PerspectiveCamera.CameraDirection.Y,
                            Z = viewpointDTO.PerspectiveCamera.CameraDirection.Z
                        },
                        CameraUpVector = new VectorDTO
                        {
                            X = viewpointDTO.PerspectiveCamera.CameraUpVector.X,
                            Y = viewpointDTO.PerspectiveCamera.CameraUpVector.Y,
                            Z = viewpointDTO.PerspectiveCamera.CameraUpVector.Z
                        },
                        CameraViewPoint = new PointDTO
                        {
                            X = viewpointDTO.PerspectiveCamera.CameraViewPoint.X,
                            Y = viewpointDTO.PerspectiveCamera.CameraViewPoint.Y,
                            Z = viewpointDTO.PerspectiveCamera.CameraViewPoint.Z
                        },
                        FieldOfView = viewpointDTO.PerspectiveCamera.FieldOfView
                    };
                }

                result.Add(viewpointWrapper);
            }

            return result;
        }
        #endregion parse to schema
    }
}
