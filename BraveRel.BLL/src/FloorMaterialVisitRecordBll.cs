/*
 * Records one click on a floor material by filling a visit-record model and saving it through the
 * inherited Add. The record gets a freshly generated id and is stamped with the current time.
 */
using System;
using BraveRel.Model;
using BraveRel.Comm;
using BraveRel.DAL;

namespace BraveRel.BLL
{
    /// <summary>
    ///FloorMaterialVisitRecordBll
    /// </summary>
    public class FloorMaterialVisitRecordBll : FloorMaterialVisitRecord
    {

        #region 构造函数

        private string _dbName;
        private DAL.FloorMaterialVisitRecord floorDraftDal;
        public FloorMaterialVisitRecordBll()
        {
            _dbName = "";
            floorDraftDal = new DAL.FloorMaterialVisitRecord();
        }

        public FloorMaterialVisitRecordBll(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
            floorDraftDal = new DAL.FloorMaterialVisitRecord(dbkey);
        }

        #endregion


        public bool AddVisitRecordRecord(Guid affidataId, Guid CutomerId, long materialId)
        {
            // Reading the clock once keeps VisitDate (date part only), VisitTime and CreateTime
            // consistent with each other.
            DateTime date = DateTime.Now;
            Model.FloorMaterialVisitRecord model = new Model.FloorMaterialVisitRecord
            {
                Id = GetRandomId.CreateModelId(), //记录Id
                ManufacturersId = affidataId,
                CustomerId = CutomerId, //客户Id
                ItemId = materialId, //点击的素材Id
                VisitDate = date.Date, //日期
                VisitTime = date, //时间
                Source = 0, //点击元素来源 
                CreateTime = date, //创建日期
                Release = true //记录是否有效
            };
            return base.Add(model);
        }
    }
}
