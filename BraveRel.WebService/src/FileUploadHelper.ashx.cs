/*
 * Serves an HTTP endpoint that saves, deletes and converts files under the site's ~/Upload/
 * folder, with the UploadType request field choosing the action. Paths join the root,
 * ManufacturersId, QuarazoDataId and a module or stream folder, and GetPathUnderRoot checks them
 * before use. Large videos arrive as base64 chunks appended to a temporary .txt (51, 71), which is
 * decoded into the final file and then deleted (52, 72). Type 81 runs ffmpeg to write a smaller
 * copy. Failures are logged to ErrLog/AIOFile.txt and the reply is the plain text NO; otherwise it
 * is OK.
 */
using System;
using System.Web;
using System.IO;
using System.Text;
using System.Diagnostics;
using BraveRel.Comm;
using System.Drawing.Drawing2D;

namespace BraveRel.WebService
{
    public class AIOFileUploadPath : IHttpHandler
    {
        /// <summary>
        /// Full path of the error log, set at the start of every request before any helper can log
        /// to it.
        /// </summary>
        string logPath = "";
        /// <summary>
        /// Working target folder, overwritten by several branches; it is instance state, and
        /// IsReusable returning false keeps it from being shared between requests.
        /// </summary>
        string FilePaht = "";
        /// <summary>
        /// Physical upload root, which GetPathUnderRoot uses as the boundary every checked path
        /// must stay inside.
        /// </summary>
        string FileRootPaht = "";
        /// <summary>
        /// Reads the request fields, runs the one branch matching UploadType, and always writes OK
        /// or NO. An UploadType matching no branch does nothing and still answers OK.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            // Starts as NO, so only reaching the end of the try block turns the reply into OK.
            string result = "NO";
            //WelleLixFs系统虚拟目录
            FileRootPaht = GetBraveRelPath();
            // Defaults the working folder to the root until a branch replaces it.
            FilePaht = FileRootPaht;
            logPath = Path.Combine(FileRootPaht, "ErrLog");
            // Creates the log folder before the log file path is formed, so later WriteLogFile
            // calls have a folder to append into.
            this.CheckFileDirectory(logPath);
            logPath = Path.Combine(FileRootPaht, "ErrLog", "AIOFile.txt");
            try
            {
                // A missing request field makes the indexer return null, and ToString then throws;
                // the catch below turns that into a logged NO reply.
                string UploadType = context.Request["UploadType"].ToString();
                string ModuleName = context.Request["ModuleName"].ToString();
                //厂家id
                string manufacturersId = context.Request["ManufacturersId"].ToString();
                //代理商亦或者项目ID
                string quarazoDataId = context.Request["QuarazoDataId"].ToString();
                // OldfileName is also used by the delete branch, where it may name a file inside a
                // module folder.
                string fileName = context.Request["OldfileName"].ToString();

                //去掉文件名中的空格
                if (fileName.Length > 0)
                {
                    // Strips spaces before the name is checked or used in any path.
                    fileName = UpdateFileName(fileName);
                }

                // Uses plain string concatenation rather than Path.Combine, so it relies on the
                // root already ending with a separator.
                FilePaht = FileRootPaht + string.Format("{0}/{1}/AIOFile/{2}", manufacturersId, quarazoDataId, ModuleName);

                // Type 1 is a single-request upload: the whole file arrives as one base64 field
                // and is decoded straight to disk.
                if (UploadType == "1")
                {
                    // Checks the extension before any folder or file is created.
                    CheckFileType(fileName);
                    // Makes sure the module folder exists so SaveFile's FileMode.Create can open
                    // the file.
                    this.CheckFileDirectory(GetPathUnderRoot(FilePaht));
                    string saveFilePath = GetPathUnderRoot(FilePaht + "/" + fileName);
                    // SaveFile rethrows, so a bad base64 string or a write failure ends in a NO
                    // reply.
                    SaveFile(ModuleName, saveFilePath, context.Request["UploadFile"].ToString());
                }
                else if (UploadType == "4")
                {
                    //删除
                    string deleteFilePath = GetPathUnderRoot(FileRootPaht + string.Format("{0}/{1}/AIOFile/{2}", manufacturersId, quarazoDataId, fileName));
                    // DeleteAioFile logs and swallows its own errors, so a failed delete still
                    // answers OK.
                    DeleteAioFile(deleteFilePath);
                    // A Video delete also removes the companion file named "Small" plus the same
                    // name. For example, clip.mp4 also removes Smallclip.mp4 in the same folder.
                    if (ModuleName == "Video")
                    {
                        string VideoScaleFileName = "Small" + fileName;
                        string DeleteVideoScaleFileName = GetPathUnderRoot(FileRootPaht + string.Format("{0}/{1}/AIOFile/{2}", manufacturersId, quarazoDataId, VideoScaleFileName));
                        DeleteAioFile(DeleteVideoScaleFileName);
                    }

                }
                else if (UploadType == "51")
                {
                    //大视频文件 保存base64文件流
                    string filestreamStr = context.Request["FileStreamStr"].ToString();
                    // The stream id names the temporary .txt file, so every chunk of one upload
                    // must carry the same id.
                    string MaxVideoFileStreamId = context.Request["MaxVideoFileStreamId"].ToString();
                    // Folder for pending large-video chunks, created even when the chunk text is
                    // empty.
                    FilePaht = GetPathUnderRoot(Path.Combine(FileRootPaht, manufacturersId, quarazoDataId, "AIOFile", "VideoStream"));
                    this.CheckFileDirectory(FilePaht);
                    // An empty chunk is ignored, so no blank line is added to the chunk file.
                    if (filestreamStr.Length > 0)
                    {
                        string saveFileStreamPath = GetPathUnderRoot(Path.Combine(FileRootPaht, manufacturersId, quarazoDataId, "AIOFile", "VideoStream", MaxVideoFileStreamId + ".txt"));
                        // Appends the chunk plus a newline, giving one base64 line per request in
                        // arrival order for FileStreamToFile to decode.
                        WriteLogFileStream(filestreamStr, saveFileStreamPath);
                    }
                }
                else if (UploadType == "52")
                {
                    //大视频文件把base64文件流转换文件
                    CheckFileType(fileName);
                    // Must match the id used in the type 51 requests, or the chunk file is not
                    // found.
                    string MaxVideoFileStreamId = context.Request["MaxVideoFileStreamId"].ToString();
                    string saveFilePath = GetPathUnderRoot(Path.Combine(FileRootPaht, manufacturersId, quarazoDataId, "AIOFile", ModuleName, fileName));
                    this.CheckFileDirectory(GetPathUnderRoot(Path.Combine(FileRootPaht, manufacturersId, quarazoDataId, "AIOFile", ModuleName)));
                    string FilestreamTxt = GetPathUnderRoot(Path.Combine(FileRootPaht, manufacturersId, quarazoDataId, "AIOFile", "VideoStream", MaxVideoFileStreamId + ".txt"));

                    // If the chunk file does not exist, nothing is written and the request still
                    // answers OK.
                    FileStreamToFile(FilestreamTxt, saveFilePath);

                    //删除临时文件								 
                    FileInfo FileTempPath = new FileInfo(FilestreamTxt);
                    // The chunk file is removed only after decoding succeeds; if decoding throws,
                    // it is kept.
                    if (FileTempPath.Exists)
                    {
                        FileTempPath.Delete();
                    }
                }
                else if (UploadType == "71")
                {
                    //小视频 保存base64文件流
                    string filestreamStr = context.Request["FileStreamStr"].ToString();
                    // Small-video chunks use their own id field and a separate SmallVideoStream
                    // folder, so they never mix with large-video chunks.
                    string SmallVideoFileStreamId = context.Request["SmallVideoFileStreamId"].ToString();
                    // Same flow as type 51, but aimed at SmallVideoStream.
                    FilePaht = GetPathUnderRoot(Path.Combine(FileRootPaht, manufacturersId, quarazoDataId, "AIOFile", "SmallVideoStream"));
                    this.CheckFileDirectory(FilePaht);
                    if (filestreamStr.Length > 0)
                    {
                        // Names the chunk file after SmallVideoFileStreamId; type 72 reads the
                        // same name back.
                        string saveFileStreamPath = GetPathUnderRoot(Path.Combine(FileRootPaht, manufacturersId, quarazoDataId, "AIOFile", "SmallVideoStream", SmallVideoFileStreamId + ".txt"));
                        WriteLogFileStream(filestreamStr, saveFileStreamPath);
                    }
                }
                else if (UploadType == "72")
                {
                    //小视频文件转换到对应文件夹
                    CheckFileType(fileName);
                    // Names the SmallVideoStream chunk file written by the type 71 requests.
                    string SmallVideoFileStreamId = context.Request["SmallVideoFileStreamId"].ToString();

                    // Unlike type 52, the output always goes to the SmallVideo folder, whatever
                    // ModuleName says.
                    string saveFilePath = GetPathUnderRoot(Path.Combine(FileRootPaht, manufacturersId, quarazoDataId, "AIOFile", "SmallVideo"));
                    this.CheckFileDirectory(saveFilePath);
                    saveFilePath = GetPathUnderRoot(Path.Combine(saveFilePath, fileName));

                    // Source chunk file for this upload, decoded line by line into saveFilePath.
                    string FilestreamTxt = GetPathUnderRoot(Path.Combine(FileRootPaht, manufacturersId, quarazoDataId, "AIOFile", "SmallVideoStream", SmallVideoFileStreamId + ".txt"));

                    // Decodes the chunks into the final file, with the same missing-file behaviour
                    // as type 52.
                    FileStreamToFile(FilestreamTxt, saveFilePath);
                    //删除临时文件      

                    FileInfo FileTempPath = new FileInfo(FilestreamTxt);
                    // Deletes the chunk file only after decoding returns without an exception.
                    if (FileTempPath.Exists)
                    {
                        FileTempPath.Delete();
                    }
                }
                else if (UploadType == "81")
                {
                    //调用视频转码功能
                    CheckFileType(fileName);
                    //视频转码程序
                    string voidhelperPath = Path.Combine(FileRootPaht, "VideoHelper", "ffmpeg.exe");
                    // Source is the full-size file that was already uploaded into the module
                    // folder.
                    string FromPath = GetPathUnderRoot(Path.Combine(FileRootPaht, manufacturersId, quarazoDataId, "AIOFile", ModuleName, fileName));
                    // Output folder for the converted copy; the file keeps its original name.
                    string ToPath = GetPathUnderRoot(Path.Combine(FileRootPaht, manufacturersId, quarazoDataId, "AIOFile", "SmallVideo"));
                    //调用文件转移功能
                    this.CheckFileDirectory(ToPath);
                    ToPath = GetPathUnderRoot(Path.Combine(ToPath, fileName));
                    // A false result covers a missing ffmpeg, a missing source, a non-zero exit
                    // code or an exception, and each becomes a NO reply through the throw below.
                    if (!SwitchSamllVideoCode(voidhelperPath, FromPath, ToPath))
                    {
                        throw new IOException("视频转码失败：" + FromPath);
                    }

                }


                // Reached only if the chosen branch did not throw.
                result = "OK";
            }
            catch (Exception ex)
            {
                result = "NO";
                // WriteLogFile is not guarded, so an exception while writing the log escapes this
                // handler.
                WriteLogFile("异常：" + ex.ToString(), logPath);
            }

            context.Response.Write(result);
            // Ends the ASP.NET pipeline for this request right after the reply text is written.
            context.ApplicationInstance.CompleteRequest();
        }

        /// <summary>
        /// 把流文件存在的地方转换到指定的地方
        /// </summary>
        /// <param name="FileStreamTxtPath"></param>
        /// <param name="SaveFilePath"></param>
        public void FileStreamToFile(string FileStreamTxtPath, string SaveFilePath)
        {
            // Decodes each line of the chunk file as its own base64 block, in order, and writes
            // the bytes to the target. Every appended chunk must therefore decode on its own.
            try
            {
                // A missing chunk file produces no output file and no error.
                if (File.Exists(FileStreamTxtPath))
                {
                    using (FileStream targetFs = new FileStream(SaveFilePath, FileMode.Create, FileAccess.Write))
                    {
                        using (StreamReader sr = new StreamReader(FileStreamTxtPath))
                        {
                            //按行读取                           
                            while (true)
                            {
                                string line = sr.ReadLine();
                                if (line == null)
                                {
                                    break;
                                }
                                // Undoes form damage before decoding: '+' that arrived as a space
                                // is restored, and '%', ',' and every "==" are removed. Any
                                // padding is rebuilt below.
                                string msg = line.Trim().Replace("%", "").Replace(",", "").Replace(" ", "+").Replace("==", "");
                                if ((msg.Length % 4) > 0)
                                {
                                    // Pads to a multiple of four. For example, length 6 gives 6 %
                                    // 4 = 2, so 6 + 4 - 2 = 8 characters, with two '=' added.
                                    msg = msg.PadRight(msg.Length + 4 - msg.Length % 4, '=');
                                }
                                targetFs.Write(Convert.FromBase64String(msg), 0, Convert.FromBase64String(msg).Length);

                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WriteLogFile("大文件流转换文件异常：" + ex.ToString(), logPath);
                // Rethrows after logging so the caller's branch fails and the chunk file is kept.
                throw;
            }
        }
        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="filePath"></param>
        public void DeleteAioFile(string filePath)
        {
            // Deletes the file if it exists; a missing file is a no-op, and other errors are
            // logged, not thrown.
            try
            {
                FileInfo FileTempPath = new FileInfo(filePath);
                if (FileTempPath.Exists)
                {
                    FileTempPath.Delete();
                }
            }
            catch (Exception ex)
            {
                WriteLogFile("文件删除异常：" + ex.ToString(), logPath);
            }
        }

        /// <summary>
        /// 保存文件
        /// </summary>
        /// <param name="saveFilePath">文件保存路径</param>
        /// <param name="fileBase64String">文件32Base64字符串</param>
        private void SaveFile(string ModuleName, string saveFilePath, string fileBase64String)
        {
            // Decodes the entire base64 string in memory and overwrites any existing file at the
            // path.
            try
            {
                using (FileStream targetFs = new FileStream(saveFilePath, FileMode.Create, FileAccess.Write))
                {
                    targetFs.Write(Convert.FromBase64String(fileBase64String), 0, Convert.FromBase64String(fileBase64String).Length);

                    targetFs.Flush();
                    targetFs.Close();
                }
            }
            catch (Exception ex)
            {
                WriteLogFile("文件保存异常：" + ex.ToString(), logPath);
                // Rethrows so ProcessRequest replies NO.
                throw;
            }
        }

        /// <summary>
        /// 创建文件目录
        /// </summary>
        /// <param name="fileDir"></param>
        public void CheckFileDirectory(string fileDir)
        {
            // Creates the folder, including missing parents, if needed. Failures are only logged,
            // so the next file write into the folder is what fails.
            try
            {
                if (!Directory.Exists(fileDir))
                {
                    Directory.CreateDirectory(fileDir);
                }
            }
            catch (Exception ex)
            {
                WriteLogFile("创建文件异常：" + ex.ToString(), logPath);
            }
        }

        /// <summary>
        /// 获取BraveRel文件上传目录
        /// </summary>
        /// <returns></returns>
        public string GetBraveRelPath()
        {
            // Stays empty when there is no current HttpContext; GetPathUnderRoot then treats the
            // root as the current directory.
            string rootPath = string.Empty;
            HttpContext context = HttpContext.Current;
            if (context != null)
            {
                rootPath = context.Server.MapPath("~/Upload/");
            }

            return rootPath;
        }

        /// <summary>
        /// 写日志文件 直接追加写,可能长度会比较长
        /// </summary>
        public void WriteLogFile(string msg, string filePath)
        {

            // Appends using the system's default ANSI code page and creates the file if it is
            // absent.
            using (StreamWriter sw = new StreamWriter(filePath, true, System.Text.Encoding.Default))
            {
                sw.Write(msg + System.Environment.NewLine);
                sw.Flush();
                sw.Close();
                sw.Dispose();
            }

        }
        /// <summary>
        /// 写日志文件 直接追加写,可能长度会比较长
        /// </summary>
        public void WriteLogFileStream(string msg, string filePath)
        {

            // Same append logic as WriteLogFile. Here each call adds one base64 chunk line to a
            // temporary stream file.
            using (StreamWriter sw = new StreamWriter(filePath, true, System.Text.Encoding.Default))
            {
                sw.Write(msg + System.Environment.NewLine);
                sw.Flush();
                sw.Close();
                sw.Dispose();
            }

        }
        /// <summary>
        /// 将大视频转换为小视频 ffmpeg -i inputvideo.avi ouputvideo.flv
        /// </summary>
        /// <param name="voidhelperPath"></param>
        /// <param name="formPath"></param>
        /// <param name="toPath"></param>
        public bool SwitchSamllVideoCode(string voidhelperPath, string formPath, string toPath)
        {
            // Runs ffmpeg synchronously and returns true only when the source and ffmpeg both
            // exist and the process exits with code 0.
            bool result = false;
            try
            {
                if (File.Exists(voidhelperPath) && File.Exists(formPath))
                {
                    Process p = new System.Diagnostics.Process();
                    p.StartInfo.FileName = voidhelperPath;
                    // Paths are quoted so spaces survive. Encoding is H.264 video at CRF 19 with
                    // the slow preset and two-channel AAC audio. -fs caps the output size, and -y
                    // overwrites an existing output.
                    p.StartInfo.Arguments = " -i \"" + formPath + "\" -threads 2 -c:v libx264 -crf 19 -preset slow -c:a aac -ac 2 -fs 5024K -max_muxing_queue_size 1024 -y \"" + toPath + "\"";
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.CreateNoWindow = true;
                    p.StartInfo.RedirectStandardInput = true;
                    p.StartInfo.RedirectStandardOutput = true;
                    p.StartInfo.RedirectStandardError = true;
                    p.Start();
                    p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                    // Reads standard error asynchronously while the call blocks until ffmpeg
                    // exits.
                    p.BeginErrorReadLine();
                    p.WaitForExit();
                    int exitCode = p.ExitCode;
                    p.Close();
                    p.Dispose();
                    result = exitCode == 0;
                }
                else
                {
                    result = false;
                }
            }
            catch (Exception ex)
            {
                result = false;
                WriteLogFile("转码方法异常：" + ex.ToString(), logPath);

            }

            return result;
        }

        /// <summary>
        /// 确认路径位于上传根目录之下
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private string GetPathUnderRoot(string path)
        {
            // Normalises the root and appends a separator, so a sibling folder whose name only
            // begins with the root's name fails the prefix test.
            string root = Path.GetFullPath(string.IsNullOrEmpty(FileRootPaht) ? "." : FileRootPaht);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            // Resolves ".." segments before comparing; for example, Upload/a/../../x resolves
            // outside the root and is rejected. The check is case-insensitive.
            string fullPath = Path.GetFullPath(path);
            if (!fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                throw new UnauthorizedAccessException("路径超出上传目录：" + path);
            }
            // Returns the path as given, not the resolved full path.
            return path;
        }

        /// <summary>
        /// 拒绝站点会执行的文件类型（.aspx、.config 等），上传目录由站点直接提供
        /// </summary>
        /// <param name="fileName"></param>
        private void CheckFileType(string fileName)
        {
            // Trailing dots are trimmed first, so "page.aspx." is still seen as .aspx. A name with
            // no extension yields an empty string and passes.
            string ext = Path.GetExtension(fileName.TrimEnd('.')).ToLowerInvariant();
            // Only the listed script and configuration extensions are refused; any other extension
            // is accepted.
            if (Array.IndexOf(new[] { ".aspx", ".ashx", ".asmx", ".asax", ".ascx", ".master", ".svc", ".config", ".cs", ".vb", ".cshtml", ".vbhtml", ".xamlx", ".rem", ".soap", ".axd", ".asp", ".asa", ".cer", ".shtml" }, ext) >= 0)
            {
                throw new UnauthorizedAccessException("文件类型不允许上传：" + fileName);
            }
        }

        /// <summary>
        /// 替换文件名中的空格
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public string UpdateFileName(string fileName)
        {
            // Replace already removes every space in one pass, so the loop body runs at most once.
            // Only the ASCII space character is removed.
            while (fileName.IndexOf(" ") >= 0)
            {
                fileName = fileName.Replace(" ", "");
            }
            return fileName;
        }


        #region 属性
        /// <summary>
        /// False makes ASP.NET build a new handler per request, which keeps the per-request path
        /// fields from being shared.
        /// </summary>
        public bool IsReusable
        {
            get { return false; }
        }
        #endregion
    }
}
