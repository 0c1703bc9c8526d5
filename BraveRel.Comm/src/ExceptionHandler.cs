/*
 * Writes exception details and plain messages as text blocks into per-day log files under the
 * application's base directory, using LogHelper. Each public method picks a subfolder and file
 * name from its arguments and the current date. The Exception overloads build one block per
 * exception, covering request path, time, client IP, type, message, source, help link, reflected
 * public members, browser and stack trace, and then recurse into InnerException. Request-derived
 * parts are read from WebBase only when WebBase.Context is set and are empty otherwise. Several
 * methods catch a failure while building or writing an entry and write that failure's message to
 * the same file instead.
 */
using System.Data;
using System.IO;
using System;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.UI;

namespace BraveRel.Comm
{
    /// <summary>
    /// 异常处理类。
    /// 1、提供统一错误信息，如：连接数据库失败等统一错误。
    /// 2、WEB程序无效页面统一处理，如：页面路径大小写不对。
    /// </summary>
    public static class ExceptionHandler
    {
        //不处理属性，其中StackTrace属性是记录错误发生的地方
        static readonly String[] IgnoredProperties = new string[] { "Source", "Message", "HelpLink", "InnerException", "StackTrace" };

        /// <summary>
        /// 异常信息统一处理。
        /// </summary>
        /// <param name="ex">异常。</param>
        public static void HandleException(this Exception ex)
        {
            // An empty commandName means the "数据库位置" suffix is not added to the Path line.
            HandleException(ex, string.Empty);
        }

        //获取字段信息
        private static string GetFieldInfo(FieldInfo field, object fieldValue)
        { return string.Format("{0} : {1}", field.Name, fieldValue); }

        //获取属性信息
        private static string GetPropertyInfo(PropertyInfo propertyInfo, object propertyValue)
        { return string.Format("{0} : {1}", propertyInfo.Name, propertyValue); }

        // 得到异常日志文件所在路径
        private static string ExceptionLogFilePath(DateTime date)
        { return AppDomain.CurrentDomain.BaseDirectory + "LogFiles/Exceptions/" + date.ToString("yyyy-MM-dd") + ".log"; }

        //获取异常的更多信息，主要采用反射方式
        private static string GetReflectionInfo(Exception e)
        {
            // Collects one "Name : value" line, ending in \r\n, for each public instance property
            // and field of the runtime exception type. Members declared by a derived exception
            // type are included, along with base members not named in IgnoredProperties, such as
            // Data.
            StringBuilder sb = new StringBuilder();
            object propertyValue;
            Type type = e.GetType();
            PropertyInfo[] properties = type.GetProperties(BindingFlags.Instance | BindingFlags.Public);
            FieldInfo[] fields = type.GetFields(BindingFlags.Instance | BindingFlags.Public);

            foreach (PropertyInfo property in properties)
            {
                // The ignored names are left out because the caller writes Message, Source,
                // HelpLink and StackTrace on their own lines and logs InnerException recursively.
                // Set-only properties are skipped because they have no getter to call.
                if ((property.CanRead) && (Array.IndexOf(IgnoredProperties, property.Name) == -1))
                {
                    // A getter that throws here propagates out of GetReflectionInfo into the
                    // caller's catch, so only the failure note is written for that exception.
                    propertyValue = property.GetValue(e, null);
                    sb.Append(GetPropertyInfo(property, propertyValue));
                    sb.Append("\r\n");
                }
            }
            // Fields get no name filter, so every public instance field is written.
            foreach (FieldInfo field in fields)
            {
                // string.Format prints null as an empty value and other objects through their
                // ToString.
                propertyValue = field.GetValue(e);
                sb.Append(GetFieldInfo(field, propertyValue));
                sb.Append("\r\n");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 异常信息统一处理。
        /// </summary>
        /// <param name="ex">异常。</param>
        /// <param name="commandName">数据库位置 方法名</param>
        public static void HandleException(Exception ex, string commandName)
        {
            // A null exception is ignored and nothing is written.
            if (ex != null)//如果异常信息不为空则
            {
                // Declared outside the try so the catch can write its note to the same dated file.
                string exceptionLogFilePath = "";
                // The block is skipped only when all four conditions hold: a request is present,
                // its mapped path is neither a file nor a folder, the exception is an
                // HttpException, and its InnerException is a FileNotFoundException. A request for
                // a missing page that raises such a wrapped exception is therefore not logged, and
                // every other exception is.
                try
                {
                    //是否没有发现HTTP页面错误或者路径错误引起的异常
                    if ((WebBase.Context == null) || (FileHelper.Exists(WebBase.Server.MapPath(WebBase.Request.Path), true))
                        || !(ex is HttpException) || (ex.InnerException == null) || !(ex.InnerException is FileNotFoundException))
                    {
                        // Same pattern as ExceptionLogFilePath(DateTime.Today): one file per
                        // calendar day, named yyyy-MM-dd.log, under LogFiles/Exceptions.
                        exceptionLogFilePath = AppDomain.CurrentDomain.BaseDirectory + "LogFiles/Exceptions/" + DateTime.Today.ToString("yyyy-MM-dd") + ".log";

                        string rawUrl = (WebBase.Context == null) ? string.Empty : WebBase.Request.RawUrl;
                        // A null commandName also differs from string.Empty, so the label is
                        // appended with nothing after it.
                        if (commandName != string.Empty)
                            rawUrl = rawUrl + " 数据库位置 :" + commandName;

                        // The labels are padded so the values line up. In the reflection info and
                        // the stack trace, every newline is followed by 24 spaces, which indents
                        // their continuation lines. Time is local time to the second, and Type is
                        // the assembly-qualified name.
                        string message = string.Format("Path              = {0} \r\nTime              = {1}\r\nClientIP          = {2}\r\nType              = {3}\r\n" +
                                                       "Message           = {4}\r\nSource            = {5}\r\nHelpLink          = {6}\r\nReflectionInfo    = {7}\r\n" +
                                                       "Browser           = {8}\r\nStackTrace        = {9}",
                                                        rawUrl,
                                                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),//错误发生的时间
                                                        (WebBase.Context == null) ? string.Empty : ServerVariables.TrueIP,//客户端IP
                                                        ex.GetType().AssemblyQualifiedName,//错误类型
                                                        ex.Message,//异常信息
                                                        ex.Source,//错误源
                                                        ex.HelpLink,//帮助文档地址
                                                        GetReflectionInfo(ex).Replace("\n", "\n" + new string(' ', 24)),//异常信息(反射获得)
                                                        (WebBase.Request == null) ? "" : WebBase.Request.Browser.Browser + "(" + WebBase.Request.Browser.Version.ToString() + ")",//浏览器信息
                                                        ex.StackTrace.Replace("\n", "\n" + new string(' ', 24)));//错误发生的地点
                        // The outer block is written before the recursion, so in the file an
                        // exception appears before its inner exceptions.
                        LogHelper.Write(exceptionLogFilePath, message); //记录日志信息
                        // Each level passes through the same missing-page filter and gets its own
                        // block with the same commandName, until InnerException is null.
                        if (ex.InnerException != null)//如果内部异常不为空则
                            HandleException(ex.InnerException, commandName);
                    }
                }
                catch (Exception exp)
                {
                    // Only the failure's message and a fixed marker are written, not the original
                    // exception.
                    LogHelper.Write(exceptionLogFilePath, exp.Message + "。HandleException函数内catch中Write。");
                }
            }
        }

        /// <summary>
        /// 异常信息统一处理。
        /// </summary>
        /// <param name="ex">异常。</param>
        /// <param name="commandName">数据库位置 方法名</param>
        public static void HandleException(Exception ex, string commandName, string path)
        {
            // Behaves like the two-argument overload except for the target file. A null or empty
            // path falls back to the dated file from ExceptionLogFilePath.
            if (ex != null)//如果异常信息不为空则
            {
                //如果传入的具体路径是否为空。
                if (string.IsNullOrEmpty(path))
                {
                    //得到异常日志文件。
                    path = ExceptionLogFilePath(DateTime.Today);
                }
                try
                {
                    //是否没有发现HTTP页面错误或者路径错误引起的异常
                    if ((WebBase.Context == null) || (FileHelper.Exists(WebBase.Server.MapPath(WebBase.Request.Path), true))
                        || !(ex is HttpException) || (ex.InnerException == null) || !(ex.InnerException is FileNotFoundException))
                    {
                        string rawUrl = (WebBase.Context == null) ? string.Empty : WebBase.Request.RawUrl;
                        if (commandName != string.Empty)
                            rawUrl = rawUrl + " 数据库位置 :" + commandName;

                        string message = string.Format("Path              = {0} \r\nTime              = {1}\r\nClientIP          = {2}\r\nType              = {3}\r\n" +
                                                       "Message           = {4}\r\nSource            = {5}\r\nHelpLink          = {6}\r\nReflectionInfo    = {7}\r\n" +
                                                       "Browser           = {8}\r\nStackTrace        = {9}",
                                                        rawUrl,
                                                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),//错误发生的时间
                                                        (WebBase.Context == null) ? string.Empty : ServerVariables.TrueIP,//客户端IP
                                                        ex.GetType().AssemblyQualifiedName,//错误类型
                                                        ex.Message,//异常信息
                                                        ex.Source,//错误源
                                                        ex.HelpLink,//帮助文档地址
                                                        GetReflectionInfo(ex).Replace("\n", "\n" + new string(' ', 24)),//异常信息(反射获得)
                                                        (WebBase.Request == null) ? "" : WebBase.Request.Browser.Browser + "(" + WebBase.Request.Browser.Version.ToString() + ")",//浏览器信息
                                                        ex.StackTrace.Replace("\n", "\n" + new string(' ', 24)));//错误发生的地点
                        LogHelper.Write(path, message); //记录日志信息
                        // Inner exceptions go to the two-argument overload, which writes them to
                        // the dated LogFiles/Exceptions file rather than to path.
                        if (ex.InnerException != null)//如果内部异常不为空则
                            HandleException(ex.InnerException, commandName);
                    }
                }
                catch (Exception exp)
                {
                    LogHelper.Write(path, exp.Message + "。HandleException函数内catch中Write。");
                }
            }
        }

        /// <summary>
        /// 所有异常统一处理
        /// </summary>
        /// <param name="message">异常信息</param>
        public static void HandleException(string message)
        {
            string exceptionLogFilePath = string.Empty;
            try
            {
                // This is the same dated file the Exception overloads use, so free-text messages
                // and exception blocks are interleaved there.
                exceptionLogFilePath = AppDomain.CurrentDomain.BaseDirectory + "LogFiles/Exceptions/" + DateTime.Today.ToString("yyyy-MM-dd") + ".log";
                string rawUrl = (WebBase.Context == null) ? string.Empty : WebBase.Request.RawUrl;
                // A three-line block. Unlike the Exception overloads, Time here uses DateTime's
                // default current-culture format.
                string errMessage = string.Format("Path           = {0} \r\nTime           = {1}\r\nMessage        = {2}\r\n", rawUrl, DateTime.Now, message);
                LogHelper.Write(exceptionLogFilePath, errMessage); //记录日志信息
            }
            catch (Exception exp)
            {
                LogHelper.Write(exceptionLogFilePath, exp.Message + "。HandleException函数内catch中Write。");
            }
        }


        /// <summary>
        /// 异常统一处理
        /// </summary>
        /// <param name="message">异常信息</param>
        /// <param name="typeName"></param>
        public static void HandleException(string message, string typeName)
        {
            // The folder is "Exceptions" followed directly by typeName, so typeName "Order" gives
            // LogFiles/ExceptionsOrder/<yyyy-MM-dd>.log. The message is written without a header,
            // and there is no try/catch here.
            LogHelper.Write(string.Format("{0}{1}{2}/{3}.log", AppDomain.CurrentDomain.BaseDirectory, "LogFiles/Exceptions", typeName, DateTime.Today.ToString("yyyy-MM-dd")), message);
        }

        /// <summary>
        /// 日志处理
        /// </summary>
        /// <param name="message"></param>
        public static void HandleExceptionNginx(string message)
        {
            // Same three-line block as HandleException(string), written to a separate daily file
            // under LogFiles/Nginx.
            string exceptionLogFilePath = string.Empty;
            try
            {
                exceptionLogFilePath = AppDomain.CurrentDomain.BaseDirectory + "LogFiles/Nginx/" + DateTime.Today.ToString("yyyy-MM-dd") + ".log";
                string rawUrl = (WebBase.Context == null) ? string.Empty : WebBase.Request.RawUrl;
                string errMessage = string.Format("Path           = {0} \r\nTime           = {1}\r\nMessage        = {2}\r\n", rawUrl, DateTime.Now, message);
                LogHelper.Write(exceptionLogFilePath, errMessage); //记录日志信息
            }
            catch (Exception exp)
            {
                LogHelper.Write(exceptionLogFilePath, exp.Message + "。HandleException函数内catch中Write。");
            }
        }

        /// <summary>
        /// 日志处理
        /// </summary>
        /// <param name="manuId"></param>
        /// <param name="message"></param>
        public static void HandleExceptionProductImg(Guid manuId, string message)
        {
            string exceptionLogFilePath = string.Empty;
            try
            {
                // One folder per day holds one file per manuId, named with the Guid's default
                // hyphenated form.
                exceptionLogFilePath = AppDomain.CurrentDomain.BaseDirectory + "LogFiles/Product/" + DateTime.Today.ToString("yyyy-MM-dd") + "/" + manuId + ".log";
                string rawUrl = (WebBase.Context == null) ? string.Empty : WebBase.Request.RawUrl;
                string errMessage = string.Format("Path           = {0} \r\nTime           = {1}\r\nMessage        = {2}\r\n", rawUrl, DateTime.Now, message);
                LogHelper.Write(exceptionLogFilePath, errMessage); //记录日志信息
            }
            catch (Exception exp)
            {
                LogHelper.Write(exceptionLogFilePath, exp.Message + "。HandleException函数内catch中Write。");
            }

        }

        /// <summary>
        /// 所有异常统一处理
        /// </summary>
        /// <param name="action">当前操作</param>
        /// <param name="itemId">操作的数据ID</param>
        /// <param name="userId">异常信息</param>
        /// <param name="message">异常信息</param>
        public static void HandleException(string action, string itemId, Guid userId, string message)
        {
            // The verbatim string keeps its line breaks and leading spaces. Browser info is read
            // from WebBase.Request without the Context check the other methods make, and this
            // happens before HandleException(string) runs, so that method's try does not cover it.
            HandleException(string.Format(@"操作：      {0}，
                 操作对象ID：{1}，
                 用户ID：    {2}，
                 错误信息：  {3},
                 浏览器信息：{4}", action, itemId, userId, message, WebBase.Request.Browser.Browser + "(" + WebBase.Request.Browser.Version.ToString() + ")"));
        }

        /// <summary>
        /// 导入日志
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="curbatch"></param>
        /// <param name="messages"></param>
        public static void HandleExceptionProImport(Guid affidataId, long curbatch, string messages)
        {
            // The file name joins date, affidataId and curbatch with underscores, giving one file
            // per day, import and batch. The messages are written as given.
            LogHelper.Write(string.Format("{0}{1}{2}_{3}_{4}.log", AppDomain.CurrentDomain.BaseDirectory, "LogFiles/ExceptionsProImport/", DateTime.Today.ToString("yyyy-MM-dd"), affidataId, curbatch), messages);
        }

        /// <summary>
        /// 对应商品进行更新并且于C1大数据对比日志
        /// </summary>
        /// <param name="affidataId"></param>
        /// <param name="messages"></param>
        public static void HandleExceptionProUpdate(Guid affidataId, string messages)
        {
            // One file per day and affidataId under LogFiles/ExceptionsProUpdate, with the
            // messages written without a header.
            LogHelper.Write(string.Format("{0}{1}{2}_{3}.log", AppDomain.CurrentDomain.BaseDirectory, "LogFiles/ExceptionsProUpdate/", DateTime.Today.ToString("yyyy-MM-dd"), affidataId), messages);
        }

        /// <summary>
        /// WebSocket日志处理
        /// </summary>
        /// <param name="messages"></param>
        public static void HandleExceptionWebSocket(string messages)
        {
            LogHelper.Write(string.Format("{0}{1}{2}.log", AppDomain.CurrentDomain.BaseDirectory, "LogFiles/WebSocket/", DateTime.Today.ToString("yyyy-MM-dd")), messages);
        }

        /// <summary>
        /// 极光推送日志
        /// </summary>
        /// <param name="messages"></param>
        public static void HandleExceptionAPush(string messages)
        {
            // Plain-text push log, one file per day under LogFiles/APushLog. The Exception
            // overload below writes to the same file.
            LogHelper.Write(string.Format("{0}{1}{2}.log", AppDomain.CurrentDomain.BaseDirectory, "LogFiles/APushLog/", DateTime.Today.ToString("yyyy-MM-dd")), messages);
        }

        /// <summary>
        /// 极光推送日常
        /// </summary>
        /// <param name="ex"></param>
        public static void HandleExceptionAPush(Exception ex)
        {
            // Passes this dated path to the three-argument overload, so the full exception block
            // lands in the push log. The block's inner exceptions still go to the general dated
            // file.
            string path = string.Format("{0}{1}{2}.log", AppDomain.CurrentDomain.BaseDirectory, "LogFiles/APushLog/", DateTime.Today.ToString("yyyy-MM-dd"));
            HandleException(ex, string.Empty, path);
        }
    }
}
