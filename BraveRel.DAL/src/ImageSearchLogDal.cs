/*
 * Handles image-search log records: it reads the log view whole or by page, and adds product
 * images to the image-search service. AddProductImg runs in a fixed order. First it checks the
 * manufacturer's AllowImageSearch setting, then that a released balance with remaining quantity
 * exists. Only then does it call the image-search API. On success it stores the returned value on
 * the product, takes one from the balance and writes a log row. Read failures are handed to
 * ExceptionHandler and come back as null. AddProductImg instead reports every outcome through the
 * Message of the ReturnData it returns.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
using System.Web;
using Newtonsoft.Json;
using BraveRel.Model;
using System.Threading;

namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:ImageSearchLog
	/// </summary>
	public partial class ImageSearchLogDal:ImageSearchLog
	{
        /// <summary>
        /// Both helper objects are created fresh on every AddProductImg call, so their state does
        /// not carry over between calls.
        /// </summary>
        private SystemSettingDal settingDal;
        private ImageSearchBalance imageSearchBalanceDal;
        /// <summary>
        /// Holds the database key given to the constructor, so the settings object built later
        /// works against the same database; the parameterless constructor leaves it empty.
        /// </summary>
        private string _dbName = string.Empty;
        public ImageSearchLogDal()
            : base()
        {
            _dbName = "";

        }

        public ImageSearchLogDal(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
        }

        /// <summary>
        /// 获取2.0视图信息列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <returns></returns>
        public DataTable GetListByView(string strWhere, string orderBy)
        {
            // Any exception is logged and the method returns null, so callers must check for null
            // rather than expect an empty table.
            try
            {
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                StringBuilder strSql = new StringBuilder();
                //筛选查询字段
                strSql.Append("SELECT * ");
                strSql.Append(" FROM View_ImageSearchLog ");
                //判断筛选条件是否有效
                if (!string.IsNullOrEmpty(strWhere))
                {
                    // The WHERE clause is added only when the filtered condition is non-empty;
                    // otherwise every row of the view is returned.
                    strSql.Append(" WHERE " + SQLHelper.whereSQLFilterKeyWord(strWhere));
                }
                //排序条件
                if (!String.IsNullOrEmpty(orderBy))
                {
                    // orderBy is appended as given, so it must already be a valid ORDER BY
                    // expression.
                    strSql.Append(" ORDER BY " + orderBy);
                }
                //返回结果
                return this.Query(strSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                //写入异常
                ExceptionHandler.HandleException(ex);
                return null;
            }

           
        }

        /// <summary>
        /// 获取2.0视图信息列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable GetListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                // Paging and the total row count are delegated to GetListByPager over
                // View_ImageSearchLog with all columns; Counts receives the total.
                return this.GetListByPager("View_ImageSearchLog", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                // Counts is an out parameter, so it must be set to 0 on the error path before null
                // is returned.
                Counts = 0;
                return null;
            }
        }

        /// <summary>
        /// 添加商品图片
        /// </summary>
        public ReturnData AddProductImg(BraveRel.Model.ProductData proItem, string userAccount, string imgPath, int source, string remark)
        {
            // The settings object uses _dbName, while the balance object is built with its default
            // constructor.
            settingDal = new SystemSettingDal(_dbName);
            imageSearchBalanceDal = new ImageSearchBalance();
            // The message is preset so that an early return still tells the caller why nothing was
            // done.
            ReturnData res = new ReturnData { Message = "未启用搜图功能" };
            try
            {
                //本地商品为厂家商品
                Guid parentId = proItem.ManufacturersId;
                // When the product has no customer (Guid.Empty), the manufacturer's Id is used.
                // For example, a manufacturer-owned product is logged under its ManufacturersId.
                Guid customerId = proItem.CustomerId == Guid.Empty ? proItem.ManufacturersId : proItem.CustomerId;
                //判断是否开启搜图功能
                if (settingDal.GetModelByCode("AllowImageSearch", parentId) != "True")
                {
                    // The setting must read exactly "True"; any other value, including a missing
                    // one, stops here.
                    res.Message = "未启用搜图功能";
                    return res;
                }
                //判断是否有搜图次数
                if (!imageSearchBalanceDal.Exists(string.Format("[ManufacturersId]='{0}' AND SurplusQty>0 AND [Release]=1", parentId)))
                {
                    // The API is not called unless a row for this manufacturer has SurplusQty
                    // above 0 and Release set to 1.
                    res.Message = "没有搜图次数";
                    return res;
                }
                ReturnData api = new ImageSearch().AddProductByImg(imgPath, proItem, 0, 0);
                // Blocks the calling thread for 200 ms before the API result is read.
                Thread.Sleep(200);
                if (api.Result)
                {
                    // Writes the returned value into the caller's product object as ImgHash, so
                    // the caller sees the change.
                    proItem.ImgHash = api.ReturnObj.ToString();
                    // CustomerId is left empty when the product's customer and manufacturer are
                    // the same; Type 2 and Qty 1 are fixed for this kind of entry.
                    BraveRel.Model.ImageSearchLog itemLog = new BraveRel.Model.ImageSearchLog
                    {
                        Id = GetRandomId.CreateModelId(),
                        ManufacturersId = customerId,
                        CustomerId = proItem.ManufacturersId != proItem.CustomerId ? proItem.CustomerId : Guid.Empty,
                        UserAccount = userAccount,
                        Type = 2,
                        Qty = 1,
                        Source = 0,
                        Remark = remark,
                        UsedTime = DateTime.Now,
                        CreateTime = DateTime.Now,
                        Release = true
                    };
                    // Takes one from SurplusQty on every balance row for the manufacturer. This
                    // runs as its own statement before the log row is inserted, not in a shared
                    // transaction.
                    imageSearchBalanceDal.Update("SurplusQty=SurplusQty-1", string.Format("ManufacturersId='{0}'", parentId));
                    Add(itemLog);
                    res.Result = true;
                    res.Message = "图片入库成功";
                }
                else
                {
                    ExceptionHandler.HandleException(api.Message);
                    // The API's own message is both logged and appended to the returned message.
                    res.Message = "调用API失败," + api.Message;
                }
            }
            catch (Exception ex)
            {
                // Any exception text is returned to the caller as the message; Result is not set
                // to true on this path.
                res.Message = ex.Message;
                ExceptionHandler.HandleException(ex);
            }
            return res;
        }

    }
}
