/*
 * Caches AttachmentDataSys records in Redis under keys that RedisKeyHelper.QRCodeParamIdRedisKey
 * builds from the record Id, and loads records from the database through AttachmentDataSysDal when
 * needed. GetQRCodeParam reads the cache first; on a miss, or for an entry with Id 0, it loads the
 * record and writes it back through SetQRCodeParam. The setters skip a null record or Id 0 and
 * report Redis errors through ExceptionHandler instead of throwing.
 */
using System;
using System.Collections.Generic;
using BraveRel.Model;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Redis;


namespace BraveRel.DAL
{
    public class RedisDal
    {
        /// <summary>
        /// 放入或者更新二维码渲染参数
        /// </summary>
        /// <param name="data"></param>
        public static void SetQRCodeParam(Model.AttachmentDataSys data)
        {
            if (data == null || data.Id == 0)
            {
                return;
            }

            try
            {
                BraveRel.Redis.RedisBaseHelper.SetT(RedisKeyHelper.QRCodeParamIdRedisKey(data.Id), data);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// 放入或者更新二维码渲染参数
        /// </summary>
        /// <param name="codeId"></param>
        public static void SetQRCodeParam(long codeId)
        {
            if (codeId == 0)
            {
                return;
            }

            // Reloads the record from the database and overwrites the cached copy; the other
            // overload ignores a null result.
            SetQRCodeParam(new AttachmentDataSysDal().GetModel(codeId));
        }

        /// <summary>
        /// 删除指定的二维码渲染参数
        /// </summary>
        /// <param name="codeId"></param>
        public static void RemoveQRCodeParam(long codeId)
        {
            Model.AttachmentDataSys qrCodeParam = BraveRel.Redis.RedisBaseHelper.GetT<Model.AttachmentDataSys>(RedisKeyHelper.QRCodeParamIdRedisKey(codeId)) ?? new Model.AttachmentDataSys();
            BraveRel.Redis.RedisBaseHelper.Remove(RedisKeyHelper.QRCodeParamIdRedisKey(qrCodeParam.Id));

        }

        /// <summary>
        /// 获取二维码渲染参数
        /// </summary>
        /// <param name="codeId"></param>
        /// <returns></returns>
        public static Model.AttachmentDataSys GetQRCodeParam(long codeId)
        {
            if (codeId == 0)
            {
                return null;
            }

            Model.AttachmentDataSys qrCodeParam = null;
            try
            {
                qrCodeParam = BraveRel.Redis.RedisBaseHelper.GetT<Model.AttachmentDataSys>(RedisKeyHelper.QRCodeParamIdRedisKey(codeId));
                // If GetModel returns null, nothing is cached and null is returned.
                if (qrCodeParam == null || qrCodeParam.Id == 0)
                {
                    qrCodeParam = new AttachmentDataSysDal().GetModel(codeId);
                    SetQRCodeParam(qrCodeParam);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
            // After an exception the caller receives whatever was read before it, which may be
            // null.
            return qrCodeParam;
        }

    }
}
