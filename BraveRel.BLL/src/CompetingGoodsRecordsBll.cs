/*
 * Business layer for competing-goods records that forwards queries, batch checks, adds, updates
 * and deletes to a CompetingGoodsRecordsDal. Before each call, the method builds a fresh DAL for
 * the _dbName visible from the base class and stores it in the field, so the field only holds the
 * object for the most recent call. The query methods turn the DAL's DataTable into
 * CompetingGoodsRecordsModel lists and pass the DAL's count back through the out parameter. Delete
 * first loads the record's spec rows so the DAL receives them together with the record.
 */
using System.Collections.Generic;
using BraveRel.Comm;
using BraveRel.Model;

namespace BraveRel.BLL 
{
	/// <summary>
	/// 竞品商品表
	/// </summary>
	public class CompetingGoodsRecordsBll : CompetingGoodsRecords
    {
        private BraveRel.DAL.CompetingGoodsRecordsDal competingGoodsRecordsDal;

        /// <summary>
        /// Set only inside Delete, where it loads the spec rows that belong to the record.
        /// </summary>
        private CompetingGoodsSpecRecords specRecordsBll;
        public CompetingGoodsRecordsBll()
        { }

        public CompetingGoodsRecordsBll(string dbName)
            : base(dbName)
        { }

        /// <summary> 
        /// 查询商品记录  
        /// </summary>
        public IList<CompetingGoodsRecordsModel> QueryRecords(CommonPageParameter page, out int count)
        {
            competingGoodsRecordsDal = new DAL.CompetingGoodsRecordsDal(_dbName);
            // count is filled by the DAL query and returned to the caller unchanged.
            return DataTableHelper.DataTableToList<CompetingGoodsRecordsModel>(competingGoodsRecordsDal.QueryRecord(page, out count));
        }
        /// <summary> 
        /// 查询重复商品记录  
        /// </summary>
        public IList<CompetingGoodsRecordsModel> QueryRecordsQueryRecordRedundant(CommonPageParameter page, out int count)
        {

            competingGoodsRecordsDal = new DAL.CompetingGoodsRecordsDal(_dbName);
            return DataTableHelper.DataTableToList<CompetingGoodsRecordsModel>(competingGoodsRecordsDal.QueryRecordRedundant(page, out count));
        }

        /// <summary> 
        /// 批量审核商品记录  
        /// </summary>
        public bool BatchCheck(List<BraveRel.Model.CompetingGoodsRecords> items)
        {
            competingGoodsRecordsDal = new DAL.CompetingGoodsRecordsDal(_dbName);
            return competingGoodsRecordsDal.BatchCheck(items);
        }

        /// <summary>
        /// The record and its spec rows are passed together to one DAL call; the update below works
        /// the same way.
        /// </summary>
        public bool AddCompetingGoodsRecord(BraveRel.Model.CompetingGoodsRecords model, List<BraveRel.Model.CompetingGoodsSpecRecords> specRecords)
        {
            competingGoodsRecordsDal = new DAL.CompetingGoodsRecordsDal(_dbName);
            return competingGoodsRecordsDal.AddCompetingGoodsRecord(model, specRecords);
        }

        public bool UpdateCompetingGoodsRecord(BraveRel.Model.CompetingGoodsRecords model, List<BraveRel.Model.CompetingGoodsSpecRecords> specRecords)
        {
            competingGoodsRecordsDal = new DAL.CompetingGoodsRecordsDal(_dbName);
            return competingGoodsRecordsDal.UpdateCompetingGoodsRecord(model, specRecords);
        }
        public bool Delete(BraveRel.Model.CompetingGoodsRecords model)
        {
            competingGoodsRecordsDal = new DAL.CompetingGoodsRecordsDal(_dbName);
            specRecordsBll = new CompetingGoodsSpecRecords(_dbName);
            // Selects spec rows whose RecordId equals the record's Id; a null result becomes an
            // empty list, so the DAL always receives a list.
            List<Model.CompetingGoodsSpecRecords> specRecords = specRecordsBll.GetModelList(string.Format(" RecordId='{0}'",model.Id));
            return competingGoodsRecordsDal.Delete(model, specRecords ?? new List<Model.CompetingGoodsSpecRecords>());
        }


    }
}
