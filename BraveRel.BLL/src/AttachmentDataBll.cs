/*
 * Manages attachment files on disk and their AttachmentData records in two steps. First,
 * UploadAttachment checks posted files for size and extension, saves them under random names in a
 * temporary folder, and returns their descriptions without touching the database. Later,
 * MoveUploadAttachment or SaveAttachmentImage carries those descriptions over: the first moves the
 * files into the permanent folder and the second copies them. Both add one record per file through
 * the inherited Add. DeleteUploadAttachment removes the temporary and permanent folders but leaves
 * records in place. Folder locations come from SystemPath, and caller-given folder and file names
 * must pass IsPathSegment first. The remaining methods forward to AttachmentDataDal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Comm;
using System.Web;
using System.IO;
using System.Data;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
    /// <summary>
    /// 附件信息（识图除外）
    /// </summary>
    public class AttachmentDataBll : AttachmentData
    {
        /// <summary>
        /// Set by the constructors together with _dbName. With dbkey, the same key goes to both the
        /// base class and the DAL.
        /// </summary>
        AttachmentDataDal dal;
        string _dbName;
        public AttachmentDataBll()
        {
            _dbName = "";
            dal = new AttachmentDataDal();
        }
        public AttachmentDataBll(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
            dal = new AttachmentDataDal(dbkey);
        }

        /// <summary>
        /// 修改附件信息或删除再新增
        /// </summary>
        /// <param name="model">附件实体</param>
        /// <param name="oldId">旧ID</param>
        /// <param name="category">附件类型</param>
        /// <returns>是否成功</returns>
        public bool DeleteAndAdd(Model.AttachmentData model, long oldId, int category)
        {
            return dal.DeleteAndAdd(model, oldId, category);
        }

        /// <summary>
        /// 删除企业附件，只修改数据库对应的记录属性
        /// 功能：1.删除分类为空的附件信息
        /// </summary>
        /// <param name="quarazoDataId">企业ID</param>
        /// <param name="attachmentList">附件信息集合</param>
        public void Delete(Guid quarazoDataId, List<Model.AttachmentData> attachmentList)
        {
            // The DAL receives null as its third argument.
            dal.Delete(quarazoDataId, attachmentList, null);
        }

        /// <summary>
        /// 通过附件最大排序编号
        /// </summary>
        public int GetOrderIndexMax(string wheres)
        {
            // The wheres text is passed to the DAL unchanged. Callers build it themselves, as
            // MoveUploadAttachment does from a number and a category.
            return dal.GetOrderIndexMax(wheres);
        }
        /// <summary>
        /// 通过附件最大Id编号
        /// </summary>
        public int GetItemIdMax(string wheres)
        {
            return dal.GetItemIdMax(wheres);
        }

        /// <summary>
        /// 通过附件个数
        /// </summary>
        public int GetCount(string wheres)
        {
            return dal.GetCount(wheres);
        }

        /// <summary>
        /// 修改附件的排序号为1
        /// </summary>
        public bool UpdateSort(long id, int category, Guid mid)
        {
            return dal.UpdateSort(id, category, mid);
        }

        /// <summary>
        /// 通过Id获取附件保存路径
        /// </summary>
        public string GetSaveName(long id)
        {
            return dal.GetSaveName(id);
        }

        /// <summary>
        /// 通过附件设为默认附件
        /// </summary>
        public bool SetDefault(long id, int category, Guid mid)
        {
            return dal.SetDefault(id, category, mid);
        }

        #region ----------附件操作---------

        /// <summary>
        /// 功能：上传附件保存在临时文件下
        /// 参数：quarazoDataId 企业ID；category 附件分类；tempItemId：临时文件夹名称(Guid)；fileList 文件集合
        /// </summary>
        /// <param name="manufacturersId">企业ID</param>
        /// <param name="quarazoDataId">会员企业ID</param>
        /// <param name="category">附件分类</param>
        /// <param name="itemId">临时文件夹名称（Guid）</param>
        /// <param name="fileList">文件集合</param>
        /// <param name="fileMaxSize">文件大小限制（0表示不限制）</param>
        /// <param name="fileExts">支持的格式（为空，则表示不限格式）</param>
        /// <returns>ReturnData（1文件大小超过指定值，2文件格式不符合,3保存失败）</returns>
        public ReturnData UploadAttachment(Guid manufacturersId, Guid quarazoDataId, AttachmentCategory category, string itemId, IList<HttpPostedFileBase> fileList, long fileMaxSize, string fileExts)
        {
            // The failure result every early return reuses. State is set to 1 for size and to 2
            // for format. Other failures leave State unset.
            ReturnData rd = new ReturnData() { Result = false, Message = "保存失败" };
            int orderIndex = 0;
            // A null or empty file list, a blank itemId, or an itemId that is not a single name
            // stops the upload before any check or write.
            if (fileList == null || fileList.Count <= 0 || string.IsNullOrWhiteSpace(itemId) || !IsPathSegment(itemId))
            {
                return rd;
            }
            // A fileMaxSize of 0 or less turns the size check off. Files of zero length are never
            // rejected for size.
            if (fileMaxSize > 0)
            {
                foreach (HttpPostedFileBase f in fileList)
                {
                    if (f.ContentLength > 0 && f.ContentLength > fileMaxSize)
                    {
                        // The limit is reported in megabytes rounded to two places. Example:
                        // 1572864 bytes / 1024 / 1024 gives 1.5, so the message says 1.5M.
                        string leve = Math.Round((decimal)fileMaxSize / 1024 / 1024, 2).ToString();
                        rd.Message = "文件超出" + leve + "M，请重新上传";
                        rd.State = 1;
                        return rd;
                    }
                }
            }
            if (!string.IsNullOrWhiteSpace(fileExts))
            {
                // fileExts is a pipe-separated list compared in upper case. Example: "jpg|png"
                // gives JPG and PNG, and a.Png yields PNG and matches. A file with no extension
                // yields "" and matches only an empty entry, as in "jpg|".
                string[] lexers = fileExts.ToUpper().Split('|');
                if (lexers.Length > 0)
                {
                    bool isExt = false;
                    string Ext = "";
                    foreach (HttpPostedFileBase f in fileList)
                    {
                        isExt = false;
                        Ext = "";
                        try
                        {
                            Ext = Path.GetExtension(f.FileName).Replace(@".", "").ToUpper();
                            for (int i = 0; i < lexers.Length; i++)
                            {
                                if (Ext.Equals(lexers[i]))
                                {
                                    isExt = true;
                                }
                            }
                        }
                        catch { }
                        // The first unsupported file ends the whole upload. All checks run before
                        // anything is written, so nothing is saved in that case.
                        if (!isExt)
                        {
                            rd.Message = "文件格式【" + Ext + "】不支持，请重新上传";
                            rd.State = 2;
                            return rd;
                        }
                    }
                }
            }
            IList<UploadAttachment> uploadList = new List<UploadAttachment>();
            // The temporary folder is keyed by company, member company, category and itemId. The
            // permanent folder later uses the same keys, with a different item name.
            string path = SystemPath.TempAttachmentPath(manufacturersId, quarazoDataId, category, itemId);
            try
            {
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                foreach (HttpPostedFileBase f in fileList)
                {
                    //重新命名文件名
                    string saveName = FileHelper.GetRandomFileName(f.FileName);
                    // The file is stored under a random name made by FileHelper, while OldName
                    // keeps the client's file name for display.
                    f.SaveAs(Path.Combine(path, saveName));
                    // orderIndex is never increased in this method, so every entry gets Sort 0.
                    uploadList.Add(new UploadAttachment()
                    {
                        Category = (int)category,
                        SaveName = saveName,
                        SavePath = SystemPath.TempAttachmentRelativePath(manufacturersId, quarazoDataId, category, itemId) + "/" + saveName,
                        OldName = f.FileName,
                        Size = f.ContentLength,
                        IsTempFile = true,
                        Sort = orderIndex
                    });
                }
            }
            catch (Exception ex)
            {
                // An exception in the loop is logged. Files already saved stay on disk, and their
                // entries are still returned below.
                ExceptionHandler.HandleException(ex);
            }
            if (uploadList == null || uploadList.Count < 0)
            {
                rd.Result = false;
            }
            else
            {
                rd.Result = true;
                // The returned list is what callers later pass to MoveUploadAttachment or
                // SaveAttachmentImage.
                rd.ReturnObj = uploadList;
            }
            return rd;
        }

        /// <summary>
        /// 移动临时附件到正式文件夹里面或者复制
        /// </summary>
        /// <param name="manufacturersId">企业ID</param>
        /// <param name="quarazoDataId">会员企业ID</param>
        /// <param name="category">附件分类</param>
        /// <param name="tempItemId">临时文件夹名称（Guid）</param>
        /// <param name="itemId">正式文件夹名称（会员ID或者说明ID）</param>                
        /// <param name="fileinfoList">文件信息集合</param>
        /// <param name="isManuUpdateOther">是否企业编辑会员的信息</param>
        public ReturnData MoveUploadAttachment(Guid manufacturersId, Guid quarazoDataId, IList<UploadAttachment> fileinfoList,
            AttachmentCategory category, string tempItemId, string itemId, bool isManuUpdateOther = false)
        {
            ReturnData rd = new ReturnData() { Result = false, Message = "保存失败" };
            if (fileinfoList == null || fileinfoList.Count <= 0)
            {
                rd.Message = "文件信息有误";
                return rd;
            }
            // Both folder names must be single names. A null or empty one passes IsPathSegment.
            if (!IsPathSegment(tempItemId) || !IsPathSegment(itemId))
            {
                rd.Message = "文件信息有误";
                return rd;
            }
            // When isManuUpdateOther is true, the temporary folder is looked up with
            // manufacturersId in the member slot, where the company's own uploads land. The
            // permanent path still uses quarazoDataId.
            string tempPath = SystemPath.TempAttachmentPath(manufacturersId, isManuUpdateOther == true ? manufacturersId : quarazoDataId, category, tempItemId);
            //企业会员（是个人会员则affiDataId==manufacturersId）  保存至 年\月\日\企业ID\产品名称
            string path = SystemPath.AttachmentPath(manufacturersId, quarazoDataId, category, itemId);
            try
            {
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                // Numbering starts at 1. For AppPageBG and AppFloorDetail it continues after the
                // highest OrderIndex already stored for this item and category. Example: if the
                // maximum is 3, the new files get 4, 5 and so on.
                int orderIndex = 1; string tempFilePath = "";
                if (category == AttachmentCategory.AppPageBG || category == AttachmentCategory.AppFloorDetail)
                {
                    orderIndex = GetOrderIndexMax("ItemId=" + Transform.TransInt64(itemId) + " AND Category=" + (int)category + " ") + 1;
                }
                foreach (UploadAttachment fileinfo in fileinfoList)
                {
                    try
                    {
                        // Entries whose SaveName is not a single name are skipped without a
                        // record.
                        if (!IsPathSegment(fileinfo.SaveName))
                        {
                            continue;
                        }
                        tempFilePath = tempPath + "/" + fileinfo.SaveName;
                        // A missing temporary file is skipped. orderIndex grows only when a record
                        // is added, so stored numbers stay consecutive.
                        if (File.Exists(tempFilePath))
                        {
                            // File.Move throws when the destination already exists. The inner
                            // catch logs that file, and the rest are still processed.
                            File.Move(tempFilePath, path + "/" + fileinfo.SaveName);

                            Model.AttachmentData accategory = new Model.AttachmentData()
                            {
                                Id = GetRandomId.CreateModelId(),
                                ManufacturersId = manufacturersId,
                                OldName = fileinfo.OldName,
                                SaveName = fileinfo.SaveName,
                                Size = fileinfo.Size,
                                OrderIndex = orderIndex,
                                Category = (int)category,
                                ItemId = Transform.TransInt64(itemId),
                                Release = true,
                            };
                            // The inherited Add writes the record using the category and the
                            // number built above.
                            Add(accategory);
                            orderIndex++;
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                    }
                }
                // Result becomes true once the loop ends, even if some files failed or were
                // skipped.
                rd.Result = true;
                //删除目录
                Directory.Delete(tempPath);
            }
            catch (Exception ex)
            {
                // A failure to create the permanent folder or to remove the temporary one is
                // logged, and Result keeps whatever value it had reached.
                ExceptionHandler.HandleException(ex);
            }
            return rd;
        }
        /// <summary>
        /// 保存图片到正式文件夹里面并保存到数据库
        /// </summary>
        /// <param name="manufacturersId">企业Id</param>
        /// <param name="quarazoDataId">附件Id</param>
        /// <param name="tempFileList">临时文件名列表</param>
        /// <param name="tempDirectoryName">临时文件夹</param>
        /// <param name="itemId">图片所属文件夹(对应数据表ID)</param>
        /// <param name="isSaveData">是否只保存文件不修改数据库信息</param>
        /// <returns></returns>
        public bool SaveAttachmentImage(Guid manufacturersId, Guid quarazoDataId, List<UploadAttachment> tempFileList, string tempDirectoryName, Int64 itemId, bool isSaveData)
        {
            // Unlike the other file methods, this one checks only the temporary folder name.
            // itemId is a number, so its text has no separators.
            if (!IsPathSegment(tempDirectoryName))
            {
                return false;
            }
            // The category comes from the first entry and is used for both folders. An empty list
            // gives 0.
            AttachmentCategory category = (AttachmentCategory)tempFileList.Select(a => a.Category).FirstOrDefault();
            string tempPath = SystemPath.TempAttachmentPath(manufacturersId, quarazoDataId, category, tempDirectoryName);
            string path = SystemPath.AttachmentPath(manufacturersId, quarazoDataId, category, itemId.ToString());
            // When the temporary folder does not exist, nothing is done and true is still
            // returned.
            if (Directory.Exists(tempPath))
            {
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                try
                {
                    var datas = tempFileList;
                    for (int j = 0; j < datas.Count(); j++)
                    {
                        if (!IsPathSegment(datas[j].SaveName))
                        {
                            continue;
                        }
                        string tempfilepath = Path.Combine(tempPath, datas[j].SaveName);
                        string filepath = Path.Combine(path, datas[j].SaveName);
                        if (File.Exists(tempfilepath))
                        {
                            // The copy overwrites any file already at the target. The temporary
                            // file stays in place, unlike in MoveUploadAttachment.
                            File.Copy(tempfilepath, filepath, true);
                            // A record is added only when isSaveData is true. Otherwise the files
                            // are only copied.
                            if (isSaveData)
                            {
                                // The record's ManufacturersId here is quarazoDataId, and OrderIndex
                                // comes from each entry's Sort.
                                Model.AttachmentData accategory = new Model.AttachmentData()
                                {
                                    Id = GetRandomId.CreateModelId(),
                                    ManufacturersId = quarazoDataId,
                                    OldName = datas[j].OldName,
                                    SaveName = datas[j].SaveName,
                                    Size = datas[j].Size,
                                    OrderIndex = datas[j].Sort,
                                    Category = datas[j].Category,
                                    ItemId = itemId,
                                    Release = true,
                                };
                                Add(accategory);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The first exception stops the remaining files and returns false. Copies and
                    // records made before it remain.
                    ExceptionHandler.HandleException(ex);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 删除临时或者正是附件文件夹（不删除数据库记录）
        /// </summary>
        /// <param name="manufacturersId">企业ID</param>
        /// <param name="quarazoDataId">会员企业ID</param>
        /// <param name="category">附件分类</param>
        /// <param name="tempItemId">临时文件夹名称（Guid）</param>
        /// <param name="itemId">正式文件夹名称（会员ID或者说明ID）</param>
        public ReturnData DeleteUploadAttachment(Guid manufacturersId, Guid quarazoDataId, AttachmentCategory category, string tempItemId, string itemId)
        {
            ReturnData rd = new ReturnData() { Result = false, Message = "保存失败" };
            // Both names must be single names before any delete, so a bad name cannot widen what
            // is removed.
            if (!IsPathSegment(tempItemId) || !IsPathSegment(itemId))
            {
                return rd;
            }
            //临时文件夹
            string tempPath = SystemPath.TempAttachmentPath(manufacturersId, quarazoDataId, category, tempItemId);
            //正式文件夹
            string path = SystemPath.AttachmentPath(manufacturersId, quarazoDataId, category, itemId);
            try
            {
                //删除临时文件夹
                if (Directory.Exists(tempPath))
                {
                    // Recursive delete, so every file in the folder is removed with it. Records in
                    // the database are not touched.
                    Directory.Delete(tempPath, true);
                }
                //删除正式文件夹
                if (Directory.Exists(path))
                {
                    Directory.Delete(path, true);
                }
                rd.Result = true;
            }
            catch (Exception ex)
            {
                // The error is logged, and Result stays false even if the temporary folder was
                // already removed.
                ExceptionHandler.HandleException(ex);
            }
            return rd;
        }

        /// <summary>
        /// 判断名称是否为单级文件或文件夹名称（不含目录分隔符及上级目录）
        /// </summary>
        private static bool IsPathSegment(string name)
        {
            // Null or empty returns true, so callers that need a real name check for that
            // themselves, as UploadAttachment does.
            if (string.IsNullOrEmpty(name))
            {
                return true;
            }
            // A name fails when it contains any character invalid in file names, which includes
            // the directory separators, or when it is "." or "..". Example: "abc.jpg" passes,
            // while "a/b" and ".." fail.
            return name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0 && name != "." && name != "..";
        }
        #endregion
    }
}
