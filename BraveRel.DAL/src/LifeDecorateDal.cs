/*
 * Handles decoration records. GetListByView pages through View_LifeDecorateList. Save writes the
 * decoration and its image, label and product child rows on one connection and one transaction. It
 * first inserts or updates the main row. Then, for each child kind in turn, it deletes the
 * existing rows for the decoration's Id and inserts the model's list. Any failed write or
 * exception rolls everything back and returns false.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
using Newtonsoft.Json;
using BraveRel.Model;

namespace BraveRel.DAL
{
    /// <summary>
    /// 数据访问类:LifeDecorate
    /// </summary>
    public partial class LifeDecorateDal:LifeDecorate
    {
        /// <summary>
        /// The three child helpers are recreated on every Save call using the same database key as
        /// this object.
        /// </summary>
        private LifeDecorateImage lifeImageDal;
        private LifeDecorateImageLabel lifeLabelDal;
        private LifeDecorateProduct lifeProductDal;
        private string _dbName;
        public LifeDecorateDal()
            : base()
        {
            _dbName = "";
        }

        public LifeDecorateDal(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
        }

        public DataTable GetListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // The condition goes to GetListByPager unchanged; errors are logged, Counts is set
                // to 0 and null is returned.
                return this.GetListByPager("View_LifeDecorateList", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }
        ///<summary>
        /// 生活美学 保存装修信息
        /// </summary>
        public bool Save(Guid manuId, Guid quarazoId, BraveRel.Model.LifeDecorate model, bool isUpdate)
        {
            lifeImageDal=new LifeDecorateImage(_dbName);
            lifeLabelDal=new LifeDecorateImageLabel(_dbName);
            lifeProductDal=new LifeDecorateProduct(_dbName);
            // Every write below receives tran, so the main row and all child rows commit or roll
            // back together.
            using (SqlConnection conn = new SqlConnection(this.ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        // isUpdate chooses Update or Add for the main row. A false result from
                        // either rolls back at once, before any child rows are touched.
                        if (isUpdate)
                        {
                            if (!Update(model, tran))
                            {
                                tran.Rollback();
                                return false;
                            }
                        }
                        else
                        {
                            if (!Add(model, tran))
                            {
                                tran.Rollback();
                                return false;
                            }
                        }

                        // Existing child rows for model.Id are deleted before the new ones are
                        // added, so the lists fully replace what was stored; an empty list leaves
                        // no rows of that kind.
                        lifeImageDal.DeleteByWhere(string.Format("DecorateId={0}",model.Id),tran);
                        // Items are added exactly as given; this method does not set their
                        // DecorateId. A null list throws here, which the catch turns into a
                        // rollback and false.
                        foreach (BraveRel.Model.LifeDecorateImage item in model.LifeDecorateImgList)
                        {
                            if (!lifeImageDal.Add(item,tran))
                            {
                                tran.Rollback();
                                return false;
                            }
                        }
                        lifeLabelDal.DeleteByWhere(string.Format("DecorateId={0}", model.Id), tran);
                        foreach (BraveRel.Model.LifeDecorateImageLabel item in model.LifeImgLabelList)
                        {
                            if (!lifeLabelDal.Add(item, tran))
                            {
                                tran.Rollback();
                                return false;
                            }
                        }
                        // Products are replaced last, following the same delete-then-insert rule
                        // as images and labels.
                        lifeProductDal.DeleteByWhere(string.Format("DecorateId={0}", model.Id), tran);
                        foreach (BraveRel.Model.LifeDecorateProduct item in model.LifeDecorateProductList)
                        {
                            if (!lifeProductDal.Add(item, tran))
                            {
                                tran.Rollback();
                                return false;
                            }
                        }
                        tran.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // After the rollback, control falls through to the final return false.
                        ExceptionHandler.HandleException(ex);
                        tran.Rollback();
                    }
                }
            }
            return false;
        }
	}
}
