// Stand-in for Aliyun OSS object storage (the SDK is not served by NuGet and the service can't be
// reached here). Only the members BraveRel.Comm's AliyunOSSHelper calls, written from that caller.
// The endpoint names a local folder (a "file://" prefix is allowed; a relative path is taken from
// the application base directory); each bucket is a folder in it and each object key a file path
// inside the bucket folder.
using System;
using System.IO;
using System.Security.Cryptography;

namespace Aliyun.OSS
{
    public class OssClient
    {
        private readonly string _root;

        public OssClient(string endpoint, string accessKeyId, string accessKeySecret)
        {
            if (string.IsNullOrEmpty(endpoint))
                throw new ArgumentException("endpoint is empty", "endpoint");
            string root = endpoint.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? endpoint.Substring("file://".Length) : endpoint;
            _root = Path.IsPathRooted(root) ? root : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, root);
        }

        /// <summary>Copies the local file fileToUpload into the bucket under key.</summary>
        public PutObjectResult PutObject(string bucketName, string key, string fileToUpload)
        {
            if (string.IsNullOrEmpty(bucketName))
                throw new ArgumentException("bucketName is empty", "bucketName");
            if (string.IsNullOrEmpty(key))
                throw new ArgumentException("key is empty", "key");
            string bucketDir = Path.GetFullPath(Path.Combine(_root, bucketName));
            string target = Path.GetFullPath(Path.Combine(bucketDir, key.TrimStart('/')));
            if (!target.StartsWith(bucketDir + Path.DirectorySeparatorChar, StringComparison.Ordinal))
                throw new ArgumentException("key leaves the bucket", "key");
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(fileToUpload, target, true);

            PutObjectResult result = new PutObjectResult();
            using (var md5 = MD5.Create())
            using (var stream = File.OpenRead(target))
            {
                result.ETag = BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "");
            }
            result.HttpStatusCode = System.Net.HttpStatusCode.OK;
            return result;
        }
    }

    public class PutObjectResult
    {
        public string ETag { get; set; }

        public System.Net.HttpStatusCode HttpStatusCode { get; set; }
    }
}
