/*
 * Persists REST topics, comments and viewpoints as JSON files in the folder each object names in
 * LocalResourceFolderPath, and reads them back. A topic is one file named by the LOCALFILECONFIG
 * constant inside its own folder. Comments and viewpoints are files named by their Id followed by
 * that constant, so several of them can share one folder. LoadTopics treats each subfolder of the
 * project folder as a topic folder, while the comment and viewpoint loaders read the files of
 * their own kind directly inside a topic's folder.
 */
namespace weldavik.format.external.bcf.csharp.Rest.LocalSave
{
    #region USING
    using weldavik.format.external.bcf.csharp.Rest.Resource;
    using weldavik.format.external.bcf.protocol.rest.dto;
    using Newtonsoft.Json;
    using System.Collections.Generic;
    using System.IO;
    #endregion USING

    /// <summary>
    /// Implements the <see cref="ILocalSaveHandler" />
    /// </summary>
    /// <seealso cref="ILocalSaveHandler" />
    public class LocalSaveHandler : ILocalSaveHandler
    {
        #region TOPICMETHODS
        /// <summary>
        /// Saves the specified topic.
        /// </summary>
        /// <param name="topic">The topic.</param>
        public void SaveTopic(TopicDTO topic)
        {
            // Creates the folder, and any missing parents, before the write so that
            // File.WriteAllText does not fail on a missing directory.
            if (Directory.Exists(topic.LocalResourceFolderPath) == false)
                Directory.CreateDirectory(topic.LocalResourceFolderPath);

            var serializedTopic = JsonConvert.SerializeObject(topic);

            // WriteAllText replaces an existing file, so saving the same topic again overwrites
            // its earlier state.
            File.WriteAllText(Path.Combine(topic.LocalResourceFolderPath, BcfConstants.LOCALFILECONFIG), serializedTopic);
        }

        /// <summary>
        /// Loads the topics.
        /// </summary>
        /// <param name="projectDTO">The project whose resource folder holds the topics.</param>
        public List<TopicDTO> LoadTopics(ProjectDTO projectDTO)
        {
            var dirPath = projectDTO.LocalResourceFolderPath;

            // A missing project folder gives null rather than an empty list. An existing folder
            // with no topic subfolders gives an empty list.
            if (Directory.Exists(dirPath) == false)
                return null;

            var topicsList = new List<TopicDTO>();

            var projectFolders = Directory.GetDirectories(dirPath); // says what topics are saved local
            foreach (var topicPath in projectFolders)
            {
                var fullFilePath = Path.Combine(topicPath, BcfConstants.LOCALFILECONFIG);
                // Subfolders without the topic file are skipped, so other folders under the
                // project folder are ignored.
                if (File.Exists(fullFilePath) == false)
                {
                    continue;
                }

                var serializedTopic = File.ReadAllText(fullFilePath);
                // Malformed JSON makes Json.NET throw, which aborts the whole load.
                var topic = JsonConvert.DeserializeObject<TopicDTO>(serializedTopic);
                topicsList.Add(topic);
            }

            return topicsList;
        }
        #endregion TOPICMETHODS

        #region COMMENTMETHODS
        /// <summary>
        /// Saves the comment.
        /// </summary>
        /// <param name="comment">The comment.</param>
        public void SaveComment(CommentDTO comment)
        {
            // Example: Id "c1" gives a file named "c1" followed by the LOCALFILECONFIG constant,
            // so saving a comment with the same Id again overwrites that file.
            var fileName = comment.Id + BcfConstants.LOCALFILECONFIG;
            if (Directory.Exists(comment.LocalResourceFolderPath) == false)
                Directory.CreateDirectory(comment.LocalResourceFolderPath);

            var serializedComment = JsonConvert.SerializeObject(comment);

            File.WriteAllText(Path.Combine(comment.LocalResourceFolderPath, fileName), serializedComment);
        }
        /// <summary>
        /// Loads the comments.
        /// </summary>
        /// <param name="topicDTO">The topic whose resource folder holds the comments.</param>
        /// <returns></returns>
        public List<CommentDTO> LoadComments(TopicDTO topicDTO)
        {
            // Searches the topic's folder, so a comment is found only if it was saved with a
            // LocalResourceFolderPath equal to this folder.
            var dirPath = topicDTO.LocalResourceFolderPath;

            if (Directory.Exists(dirPath) == false)
                return null;

            var commentList = new List<CommentDTO>();

            // Takes every comment file directly in the folder, not in subfolders; the topic file
            // and viewpoint files there are passed over. The order is whatever the file system
            // returns.
            var dirFiles = Directory.GetFiles(dirPath);
            foreach (var filePath in dirFiles)
            {
                var comment = Deserialize<CommentDTO>(filePath);
                if (comment == null)
                    continue;

                commentList.Add(comment);
            }
            return commentList;
        }
        #endregion COMMENTMETHODS

        #region VIEWPOINTMETHODS
        /// <summary>
        /// Saves the view point.
        /// </summary>
        /// <param name="viewPoint">The view point.</param>
        public void SaveViewPoint(ViewPointDTO viewPoint)
        {
            // Uses the same naming as comments: the viewpoint Id followed by the LOCALFILECONFIG
            // constant.
            var fileName = viewPoint.Id + BcfConstants.LOCALFILECONFIG;
            if (Directory.Exists(viewPoint.LocalResourceFolderPath) == false)
                Directory.CreateDirectory(viewPoint.LocalResourceFolderPath);

            var serializedViewPoint = JsonConvert.SerializeObject(viewPoint);

            File.WriteAllText(Path.Combine(viewPoint.LocalResourceFolderPath, fileName), serializedViewPoint);
        }

        /// <summary>
        /// Loads the view points.
        /// </summary>
        /// <param name="topicDTO">The topic whose resource folder holds the view points.</param>
        /// <returns></returns>
        public List<ViewPointDTO> LoadViewPoints(TopicDTO topicDTO)
        {
            // Mirrors LoadComments: returns null for a missing folder, otherwise one ViewPointDTO
            // for each viewpoint file directly in the topic's folder.
            var dirPath = topicDTO.LocalResourceFolderPath;

            if (Directory.Exists(dirPath) == false)
                return null;

            var viewPointList = new List<ViewPointDTO>();

            var dirFiles = Directory.GetFiles(dirPath);
            foreach (var filePath in dirFiles)
            {
                var viewPoint = Deserialize<ViewPointDTO>(filePath);
                if (viewPoint == null)
                    continue;

                viewPointList.Add(viewPoint);
            }
            return viewPointList;
        }

        /// <summary>
        /// Reads a file of a topic's folder as T, or gives null when the file holds members that T
        /// lacks, as the topic file and the files of the other kind do. Malformed JSON still throws.
        /// </summary>
        private static T Deserialize<T>(string filePath) where T : class
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(File.ReadAllText(filePath),
                    new JsonSerializerSettings { MissingMemberHandling = MissingMemberHandling.Error });
            }
            catch (JsonSerializationException)
            {
                return null;
            }
        }
        #endregion VIEWPOINTMETHODS

        #region REMOVEMETHODS
        public void RemoveTopic(TopicDTO topic)
        {
            if (Directory.Exists(topic.LocalResourceFolderPath))
            {
                // The recursive delete also removes any comment and viewpoint files stored under
                // the topic folder.
                Directory.Delete(topic.LocalResourceFolderPath, true);
            }
        }

        public void RemoveComment(CommentDTO comment)
        {
            // Rebuilds the SaveComment path from the folder and the Id-based file name. A missing
            // file causes no error.
            var commentFilePath = Path.Combine(comment.LocalResourceFolderPath, comment.Id + BcfConstants.LOCALFILECONFIG);
            if (File.Exists(commentFilePath))
            {
                File.Delete(commentFilePath);
            }
        }

        public void RemoveViewPoint(ViewPointDTO viewPoint)
        {
            // Uses the same path pattern as SaveViewPoint. Nothing happens if the file is absent.
            var viewPointFilePath = Path.Combine(viewPoint.LocalResourceFolderPath, viewPoint.Id + BcfConstants.LOCALFILECONFIG);
            if (File.Exists(viewPointFilePath))
            {
                File.Delete(viewPointFilePath);
            }
        }
        #endregion REMOVEMETHODS
    }
}
