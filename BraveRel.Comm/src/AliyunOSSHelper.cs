/*
 * Uploads a local file to Aliyun OSS and reports the outcome in an OSSResult instead of throwing.
 */
using System;
using System.IO;
using Aliyun.OSS;

namespace BraveRel.Comm
{
    /// <summary>
    /// 阿里云OSS上传。Settings: utility.config group AliyunOSS, keys Endpoint, AccessKeyId,
    /// AccessKeySecret, BucketName (the default bucket).
    /// </summary>
    public class AliyunOSSHelper
    {
        /// <summary>
        /// 上传本地文件
        /// </summary>
        /// <param name="localFilePath">本地文件路径</param>
        /// <param name="key">OSS文件名（相对路径）</param>
        /// <param name="bucketName">Bucket，为空时用配置的BucketName</param>
        public static OSSResult PutFile(string localFilePath, string key, string bucketName)
        {
            OSSResult result = new OSSResult();
            try
            {
                if (string.IsNullOrEmpty(bucketName))
                {
                    bucketName = ConfigHelper.GetConfig("utility", "AliyunOSS", "BucketName");
                }
                // A new client is built on every call from the configured endpoint and keys.
                OssClient client = new OssClient(ConfigHelper.GetConfig("utility", "AliyunOSS", "Endpoint"),
                    ConfigHelper.GetConfig("utility", "AliyunOSS", "AccessKeyId"),
                    ConfigHelper.GetConfig("utility", "AliyunOSS", "AccessKeySecret"));
                // The object key is normalised: backslashes become slashes and leading slashes are
                // removed, so \img\a.jpg is stored as img/a.jpg.
                PutObjectResult putResult = client.PutObject(bucketName, key.Replace('\\', '/').TrimStart('/'), localFilePath);
                // Only HTTP 200 counts as success; result.key keeps the key as passed in, not the
                // normalised one.
                result.isSuccess = putResult.HttpStatusCode == System.Net.HttpStatusCode.OK;
                result.key = key;
            }
            catch (Exception ex)
            {
                // Any failure, such as a null key, is logged and returned with its message, and
                // isSuccess stays false.
                result.isSuccess = false;
                result.message = ex.Message;
                ExceptionHandler.HandleException(ex);
            }
            return result;
        }
    }

    /// <summary>
    /// OSS上传结果
    /// </summary>
    public class OSSResult
    {
        public bool isSuccess { get; set; }

        public string key { get; set; }

        public string message { get; set; }
    }
}
