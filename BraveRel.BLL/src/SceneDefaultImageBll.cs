/*
 * Business-layer wrapper for SceneDefaultImage rows, keyed by a long Id. Each instance owns one
 * SceneDefaultImageDal, built either with no arguments or with a database name. Most methods
 * forward their arguments to that DAL, and entity-returning reads map DataTables through
 * DataTableToList. SetDefaultScene adds an optional check against AttachmentOtherDataBll, built
 * with the same name, and then either inserts a new row or hands one to the DAL, depending on
 * whether a default already exists for the category and ManufacturersId pair. The name given to
 * the constructor therefore decides both the DAL and the attachment check.
 */
using System;
using BraveRel.DAL;
using BraveRel.Model;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using BraveRel.Comm;

namespace BraveRel.BLL
{
	/// <summary>
	/// SceneDefaultImage
	/// </summary>
	public class SceneDefaultImageBll
	{
		/// <summary>
		/// Assigned once in whichever constructor runs; every data-access call in this class goes
		/// through it.
		/// </summary>
		private readonly SceneDefaultImageDal dal;
        /// <summary>
        /// Kept so that SetDefaultScene can pass to AttachmentOtherDataBll the same name that dal
        /// was built with; the parameterless constructor leaves its initializer in place.
        /// </summary>
        private string _dbName = "";

	    public SceneDefaultImageBll()
	    {
            dal = new BraveRel.DAL.SceneDefaultImageDal();
	    }
	    /// <summary>
	    /// Stores dbName before building the DAL with it, so the later attachment check in
	    /// SetDefaultScene uses the same name.
	    /// </summary>
	    public SceneDefaultImageBll(string dbName)
	    {
            _dbName = dbName;
            dal = new BraveRel.DAL.SceneDefaultImageDal(dbName);
	    }


		/// <summary>
		/// 存在性判断
		/// </summary>
		/// <param name="Id">主键</param>
		/// <returns>存在返回 true 不存在返回 false</returns>
		public virtual bool Exists(long Id, SqlTransaction tran = null)
		{
            // The key is a long here, and the optional transaction lets Save pass its own tran
            // into the check.
            return dal.Exists(Id, tran);
		}

		/// <summary>
		/// 存在性判断
		/// </summary>
		/// <param name="where">条件</param>
		/// <returns>存在返回 true 不存在返回 false</returns>
		public virtual bool Exists(string where)
		{
            return dal.Exists(where);
		}


		/// <summary>
		/// 保存（实体中主键有值执行Update 无值则添加Insert）
		/// </summary>
		/// <param name="model">SceneDefaultImage</param>
		/// <returns>执行结果 true OR false</returns>
		public virtual bool Save(SceneDefaultImage model)
		{
			return Save(model, null);
		}
		/// <summary>
		/// 保存（实体中主键有值执行Update 无值则添加Insert）
		/// 含事务
		/// </summary>
		/// <param name="tran">数据库事务</param>
		/// <returns>执行结果 true OR false</returns>
		public virtual bool Save(SceneDefaultImage model, SqlTransaction tran)
		{
            // The choice of Update or Add depends on a row with this long Id being found in the
            // same transaction passed to the write. The model's Id is used as it stands.
            if (Exists(model.Id, tran))
            {
                return Update(model, tran);
            }
            return Add(model, tran);
		}





		/// <summary>
		/// 写入数据库
		/// </summary>
		public virtual bool Add(SceneDefaultImage model)
		{
            return dal.Add(model);
		}

		/// <summary>
		/// 写入数据库
		/// </summary>
		/// <param name="tran">数据库事务</param>
		public virtual bool Add(SceneDefaultImage model, SqlTransaction tran)
		{
            return dal.Add(model, tran);
		}


		/// <summary>
		/// 修改数据库记录
		/// </summary>
		public virtual bool Update(SceneDefaultImage model)
		{
            return dal.Update(model);
		}
		/// <summary>
		/// 修改数据库记录
		/// </summary>
		/// <param name="tran">数据库事务</param>
		public virtual bool Update(SceneDefaultImage model, SqlTransaction tran)
 		{
            return dal.Update(model, tran);
		}
		/// <summary>
		/// 修改部分数据库记录
		/// </summary>
		/// <param name="setAttSql">要修改的sql语句,例如：Userpass='123',age=18</param>
		/// <param name="where">条件</param>
		/// <returns>执行结果 true OR false</returns>
		public virtual bool Update(string setAttSql, string where)
		{
            return dal.Update(setAttSql, where);
		}
		/// <summary>
		/// 修改部分数据库记录
		/// </summary>
		/// <param name="setAttSql">要修改的sql语句,例如：Userpass='123',age=18</param>
		/// <param name="where">条件</param>
		/// <param name="tran">数据库事务</param>
		/// <returns>执行结果 true OR false</returns>
		public virtual bool Update(string setAttSql, string where, SqlTransaction tran)
		{
            return dal.Update(setAttSql, where, tran);
		}


		/// <summary>
		/// 删除记录
		/// </summary>
		/// <param name="Id">主键</param>
		public virtual bool Delete(long Id)
		{
            return dal.Delete(Id);
		}
		/// <summary>
		/// 删除记录
		/// </summary>
		/// <param name="Id">主键</param>
		public virtual bool Delete(long Id, SqlTransaction tran)
		{
            return dal.Delete(Id, tran);
		}

		/// <summary>
		/// 批量删除
		/// </summary>
		/// <param name="ids">ID集合 格式如：“1,2,4”</param>
		/// <returns>执行结果 true OR false</returns>
		public virtual bool DeleteList(string ids)
		{
            return dal.DeleteList(ids);
		}
		/// <summary>
		/// 批量删除
		/// </summary>
		/// <param name="ids">ID集合 格式如：“1,2,4”</param>
		/// <param name="tran">数据库事务</param>
		/// <returns>执行结果 true OR false</returns>
		public virtual bool DeleteList(string ids, SqlTransaction tran)
		{
            return dal.DeleteList(ids, tran);
		}

		/// <summary>
		/// 根据自定义条件删除数据
		/// </summary>
		/// <param name="where">自定义条件</param>
		///<returns>影响行数</returns> 
		public virtual int DeleteByWhere(string where)
		{
            return dal.DeleteByWhere(where);
		}
		/// <summary>
		/// 根据自定义条件删除数据
		/// </summary>
		/// <param name="where">自定义条件</param>
		/// <param name="tran">数据库事务</param>
		///<returns>影响行数</returns> 
		public virtual int DeleteByWhere(string where, SqlTransaction tran)
		{
            return dal.DeleteByWhere(where, tran);
		}
		
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual SceneDefaultImage GetModel(long Id)
		{
            return dal.GetModel(Id);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public virtual SceneDefaultImage GetModel(string strWhere)
		{
            List<SceneDefaultImage> models = GetModelList(strWhere);
            if (models.Count > 0)
            {
                return models[0];
            }
            return null;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual DataTable GetList(string strWhere)
		{
            return dal.GetList(strWhere);
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public virtual DataTable GetList(int top, string fileNames, string strWhere, string orderBy)
		{
            return dal.GetList(top, fileNames, strWhere, orderBy);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<SceneDefaultImage> GetModelList()
		{
            DataTable dt = dal.GetList("");
            return this.DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<SceneDefaultImage> GetModelList(string strWhere)
		{
            DataTable dt = dal.GetList(strWhere);
            return this.DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<SceneDefaultImage> GetModelList(int top, string fileNames, string strWhere, string orderBy)
		{
            DataTable dt = dal.GetList(top, fileNames, strWhere, orderBy);
            return this.DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<SceneDefaultImage> GetModelList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
            DataTable dt = dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            return this.DataTableToList(dt);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public virtual List<SceneDefaultImage> DataTableToList(DataTable dt)
		{
            List<SceneDefaultImage> modelList = new List<SceneDefaultImage>();
            // A null table gives back an empty list, so callers never have to test the result for
            // null.
            if (dt == null)
                return modelList;
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                SceneDefaultImage model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new SceneDefaultImage();
                    if (dt.Rows[n]["Id"].ToString() != "")
                    {
                // The key is parsed with long.Parse, so text such as 1024 becomes 1024L; an empty
                // or NULL value leaves Id at 0.
                model.Id = long.Parse(dt.Rows[n]["Id"].ToString());
                    }
                    if(dt.Rows[n]["ManufacturersId"].ToString()!="")
                    {
                model.ManufacturersId = Guid.Parse(dt.Rows[n]["ManufacturersId"].ToString());
                    }
                    if(dt.Rows[n]["Category"].ToString()!="")
                    {
                // Category uses int.Parse, unlike the long-typed ImageId below, so a value outside
                // the int range throws.
                model.Category = int.Parse(dt.Rows[n]["Category"].ToString());
                    }
                    if(dt.Rows[n]["ImageId"].ToString()!="")
                    {
                model.ImageId = long.Parse(dt.Rows[n]["ImageId"].ToString());
                    }
                    if(dt.Rows[n]["IsSystem"].ToString()!="")
                    {
                    // IsSystem becomes true only for the text "1" or, ignoring case, "true". A bit
                    // column read as a Boolean prints "True" and so also gives true, while "0",
                    // "False" or any other non-empty text gives false. An empty or NULL value
                    // leaves the default.
                    if((dt.Rows[n]["IsSystem"].ToString()=="1")||(dt.Rows[n]["IsSystem"].ToString().ToLower()=="true"))
                    {
                    model.IsSystem =true;
                    }
                    else
                    {
                        model.IsSystem =false;
                    }
                    }

                    modelList.Add(model);

                }
            }
            return modelList;
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetAllList()
		{
            return this.GetList("");
		}

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
		{
            return dal.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
		}
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public virtual DataTable GetList(string fldName, string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            return dal.GetList(fldName, strWhere, orderBy, pageSize, pageIndex, out Counts);
        }

        /// <summary>
		/// 分页获取数据列表
		/// </summary>   
		public virtual PageData<SceneDefaultImage> GetPageData(string strWhere, string orderBy, int pageSize, int pageIndex)
		{
            // Runs the paged GetList, maps its rows, copies them into Items in order, and sets
            // RecordCount to the total the DAL reports through Counts, not to Items.Count.
            PageData<SceneDefaultImage> pageData = new PageData<SceneDefaultImage>();
            int Counts = 0;
            DataTable dt = this.GetList(strWhere, orderBy, pageSize, pageIndex, out Counts);
            var allList = DataTableToList(dt);
            foreach (var model in allList)
            {
                pageData.Items.Add(model);
            }
            pageData.RecordCount = Counts;
            return pageData;
		}


        #region 场景图Item添加方法

        /// <summary>
        /// Records image id as the default for one category and ManufacturersId pair. Returns false
        /// early when isSystem is true and AttachmentOtherDataBll cannot load id. Otherwise it
        /// returns the result of Add or of the DAL's SetDefaultScene.
        /// </summary>
        public bool SetDefaultScene(long id, Guid quarazoDataId, int category, bool isSystem = true)
        {
            // Only system images are checked against AttachmentOtherDataBll; with isSystem false,
            // id is stored without any lookup.
            if (isSystem)
            {
                // A new AttachmentOtherDataBll is created on each call, using the database name
                // this instance was built with.
                var model =  new AttachmentOtherDataBll(_dbName).GetModel(id);
                if (model == null)
                {
                    return false;
                }
            }

            // For category 3 the condition reads " Category=3 AND ManufacturersId='<guid>' ".
            // GetModel(string) returns only the first match, or null when nothing matches.
            var existModel = this.GetModel(string.Format(" Category={0} AND ManufacturersId='{1}' ", category, quarazoDataId));
            if (existModel == null)
            {
                // No default yet for the pair, so a row with a freshly generated Id is inserted
                // through Add without a transaction, and Add's result is returned.
                return this.Add(new SceneDefaultImage()
                {
                    Id = GetRandomId.CreateModelId(),
                    Category = category,
                    ImageId = id,
                    ManufacturersId = quarazoDataId,
                    IsSystem = isSystem
                });
            }
            else
            {
                // A default already exists. A new entity with the same fields and another freshly
                // generated Id is built, and existModel itself is not passed on.
                BraveRel.Model.SceneDefaultImage item = new BraveRel.Model.SceneDefaultImage()
                {
                    Id = GetRandomId.CreateModelId(),
                    Category = category,
                    ImageId = id,
                    ManufacturersId = quarazoDataId,
                    IsSystem = isSystem
                };
                // The outcome for the existing row is decided inside the DAL's SetDefaultScene;
                // its boolean result is returned as is.
                return dal.SetDefaultScene(item);
            }
        }

        #endregion // 场景图Item添加方法 END

	}
}
