/*
 * Passes bill-number requests for one quarazoDataId and BillType straight to BillNoFormulateDal,
 * which is built with the database key given to the constructor.
 */
using System;
using BraveRel.Model;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
    public class BillNoFormulateBll : BillNoFormulate
    {
        private string _dbName;
        private BillNoFormulateDal billNoFormulateDal;

        public BillNoFormulateBll()
        {
            _dbName = "";
            billNoFormulateDal = new BillNoFormulateDal();
        }

        public BillNoFormulateBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            billNoFormulateDal = new BillNoFormulateDal(dbName);
        }

        public string GetNoFunc(Guid quarazoDataId, BillType billType)
        {
            // Returns the string the DAL's GetNoFunc produces for this id and bill type, with no
            // checks at this level.
            return billNoFormulateDal.GetNoFunc(quarazoDataId, billType);
        }

        /// <summary>
        /// 更新设置
        /// </summary>
        /// <param name="quarazoDataId">经销商ID</param>
        /// <param name="billType">单据类型</param>
        /// <returns></returns>
        public bool UpdateSetting(Guid quarazoDataId, BillType billType)
        {
            // The boolean comes straight from the DAL call.
            return billNoFormulateDal.UpdateSetting(quarazoDataId, billType);
        }
    }
}
