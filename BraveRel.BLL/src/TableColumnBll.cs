/*
 * Thin business wrapper whose one method passes a Type to the data layer to generate table headers
 * and returns its int result.
 */
using System;
using BraveRel.Model;
using BraveRel.DAL;

namespace BraveRel.BLL
{
    /// <summary>
    /// TableColumn
    /// </summary>
    public class TableColumnBll : TableColumn
    {
        private readonly TableColumnDal dal = new TableColumnDal();

        /// <summary>
        /// 生成表头
        /// </summary>
        public int Generate(Type type)
        {
            return dal.Generate(type);
        }

    }
}
