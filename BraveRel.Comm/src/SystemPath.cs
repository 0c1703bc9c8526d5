/*
 * Builds physical and site-relative paths for uploads, attachments and configuration files.
 * Physical upload paths start from the folder found by mapping an Upload URL. When that mapping
 * throws, for example when no HTTP context is available, they fall back to the application base
 * directory. Attachment paths nest manufacturer, data and category folders under Upload, and the
 * temporary variants add a temp folder.
 */
using System;
using System.Configuration;
using System.Web;
using System.IO;

namespace BraveRel.Comm
{
    /// <summary>
    /// 系统路径类
    /// </summary>
    public class SystemPath
    {
        /// <summary>
        /// 项目物理地址
        /// </summary>
        public static string PhysicalApplicationPath
        {
            get
            {
                // Backslashes are turned into forward slashes.
                return AppDomain.CurrentDomain.BaseDirectory.Replace("\\", "/");
            }
        }


        /// <summary>
        /// 服务器上传路径（物理路径）
        /// </summary>
        public static string PhysicalUploadFilePath
        {
            get
            {
                //路径
                string path = "";
                try
                {
                    // Maps /Upload to its physical folder and takes that folder's parent, then
                    // appends "//". Outside a request HttpContext.Current is null, so the access
                    // throws and the catch falls back to PhysicalApplicationPath.
                    path = new System.IO.DirectoryInfo(HttpContext.Current.Server.MapPath(@"/Upload").Replace("\\", "/")).Parent.FullName.Replace("\\", "/") + "//";
                }
                catch
                {
                    return PhysicalApplicationPath;
                }
                return path;
            }
        }

        /// <summary>
        /// 服务器上传路径（物理路径）
        /// </summary>
        public static string PhysicalUploadFilePath_Scene
        {
            get
            {
                //路径
                string path = "";
                try
                {
                    // Same pattern one level deeper: the parent of /Upload/SceneImage is the
                    // physical Upload folder itself.
                    path = new System.IO.DirectoryInfo(HttpContext.Current.Server.MapPath(@"/Upload/SceneImage").Replace("\\", "/")).Parent.FullName.Replace("\\", "/") + "//";
                }
                catch
                {
                    return PhysicalApplicationPath;
                }
                return path;
            }
        }

        #region 临时附件文件路径、附件文件路径
        public static string TempAttachmentPath(Guid manufacturersId, Guid quarazoDataId, BraveRel.Model.Enum.AttachmentCategory category, string fileName)
        {
            // Layout is root/Upload/manufacturersId/quarazoDataId/category/temp/fileName. The
            // Guids appear in their default hyphenated form and category as the text from its
            // ToString.
            return Path.Combine(string.Format(@"{0}/Upload/{1}/{2}/{3}/", PhysicalUploadFilePath, manufacturersId, quarazoDataId, category), string.Format("temp/{0}", fileName));
        }

        public static string TempAttachmentRelativePath(Guid manufacturersId, Guid quarazoDataId, BraveRel.Model.Enum.AttachmentCategory category, string fileName)
        {
            // Same folders as TempAttachmentPath, but starting at the site-relative /Upload
            // instead of a physical root.
            return Path.Combine(string.Format(@"/Upload/{0}/{1}/{2}/", manufacturersId, quarazoDataId, category), string.Format("temp/{0}", fileName));
        }

        public static string AttachmentPath(Guid manufacturersId, Guid quarazoDataId, BraveRel.Model.Enum.AttachmentCategory category, string fileName)
        {
            // Same folders as the temp variant, without the temp level.
            return Path.Combine(string.Format(@"{0}/Upload/{1}/{2}/{3}/", PhysicalUploadFilePath, manufacturersId, quarazoDataId, category), string.Format("{0}", fileName));
        }

        public static string AttachmentRelativePath(Guid manufacturersId, Guid quarazoDataId, BraveRel.Model.Enum.AttachmentCategory category, string fileName)
        {
            return Path.Combine(string.Format(@"/Upload/{0}/{1}/{2}/", manufacturersId, quarazoDataId, category), string.Format("{0}", fileName));
        }
        #endregion

        #region 配置文件

        /// <summary>
        /// 文件路径
        /// </summary>
        public static string ConfigurationBasePath
        {
            get
            {
                // A fixed WebConfiguration\Configuration folder under the application base
                // directory.
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"WebConfiguration\Configuration\");
            }
        }

        /// <summary>
        /// 文件路径
        /// </summary>
        public static string ConfigurationFilePath(string fileName)
        {
            return Path.Combine(ConfigurationBasePath, fileName);
        }

        /// <summary>
        /// 文件路径
        /// </summary>
        public static string ConfigurationFilePath(string path, string fileName)
        {
            // This overload and the next ignore ConfigurationBasePath; the caller supplies the
            // root.
            return Path.Combine(path, fileName);
        }

        /// <summary>
        /// 文件路径
        /// </summary>
        public static string ConfigurationFilePath(string path, string folderName, string fileName)
        {
            return Path.Combine(path, folderName, fileName);
        }
        #endregion
    }
}
