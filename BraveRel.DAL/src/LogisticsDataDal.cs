/*
 * Data-access layer for logistics (shipment) records. Its write methods cover shipping, cancelling
 * a shipment, signing for receipt, batch status updates, reconciling an order's output rows
 * against its product lines, and supplier-order shipment and receipt with stock-in bills and stock
 * records. Each write method builds the helper DAL objects it needs with the same database name,
 * opens its own connection and transaction, and passes that transaction to its writes. It commits
 * at the end and rolls back on failure. Most read methods pass the caller's WHERE fragment through
 * SQLHelper.whereSQLFilterKeyWord, query a view, stored procedure or the inherited pager, and
 * return a DataTable or null after reporting an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Model;
using BraveRel.Model.Enum;

namespace BraveRel.DAL
{
    /// <summary>
    /// 物流信息表数据层类
    /// </summary>
    public class  LogisticsDataDal:LogisticsData
    {
       /// <summary>
       /// Database name handed to the base constructor and reused to build every helper DAL, so all
       /// of them target the same database.
       /// </summary>
       private string _dbName;
       /// <summary>
       /// Helper DAL fields. Each method that uses one assigns a fresh instance at its start, so no
       /// value left over from an earlier call is relied on.
       /// </summary>
       private Product_logistics_mid plmidDal;
       private OutputData outputDal;
       private MultiLevelProductDal multiLevelDal;
       private MergeOutputDal mergeoutputDal;
       private MergeOutputOperationLog mergeoutputlogDal;
       private OrderProductDetailDal orderpromidDal;
       private BillNoFormulateDal bllNoFormulateDal;
       private OrderDataDal orderdataDal;

       public LogisticsDataDal()
       {
           // The parameterless form leaves the name empty, and any helper DAL built later receives
           // that empty name.
           _dbName = "";
       }
       public LogisticsDataDal(string dbName)
           : base(dbName)
       {
           // Keeps the name that was passed to the base class so the helper DALs created in each
           // method can be given the same one.
           _dbName = dbName;
       }

       #region 出库
       #region 普通发货
       /// <summary>
       /// 发货
       /// </summary>
       public bool Output(Guid affidataId,Model.LogisticsData item, List<Model.Product_logistics_mid> midList, List<Model.OutputData> outputList,bool isOpenCall=false)
       {
           // Ships in one transaction. It assigns an output number when the record has none,
           // inserts the logistics row, and then, for each index I, inserts midList[I] and updates
           // outputList[I]. The two lists are paired by position, so outputList needs at least as
           // many entries as midList. With three mids and two outputs, the third pass throws, the
           // catch rolls back and the method returns false. Any step that returns false also rolls
           // back and returns false.
           plmidDal = new Product_logistics_mid(_dbName);
           outputDal = new OutputData(_dbName);
           orderdataDal = new OrderDataDal(_dbName);
           bllNoFormulateDal = new BillNoFormulateDal(_dbName);
           bool resultBool = false;
           using (SqlConnection conn = new SqlConnection(this.ConnectionString))
           {
               conn.Open();
               using (SqlTransaction tran = conn.BeginTransaction())
               {
                   try
                   {
                       // A null, empty or whitespace-only OutputNo gets a generated number. A
                       // number supplied by the caller is kept unchanged.
                       if (item.OutputNo == null || string.IsNullOrEmpty(item.OutputNo.Trim()))
                       {
                           // The transaction is passed in so the number allocation takes part in
                           // the same unit of work as the inserts below.
                           item.OutputNo = bllNoFormulateDal.GetBillNoAndUpdate(affidataId, Model.Enum.BillType.BillPerperty, tran);

                       }
                       // The logistics row is inserted before the mid rows, which are tied to it
                       // through LogisticsId.
                       if (!this.Add(item, tran))
                       {
                           tran.Rollback();
                           return false;
                       }
                       for(int I = 0; I < midList.Count(); I ++ )
                       {
                           if (!plmidDal.Add(midList[I], tran))
                           {
                               tran.Rollback();
                               return false;
                           }
                           if (!outputDal.Update(outputList[I], tran))
                           {
                               tran.Rollback();
                               return false;
                           }
                       }

                       tran.Commit();
                       resultBool = true;
                   }
                   catch
                   {
                       // Any exception, including an index past the end of outputList, ends here.
                       // The transaction is rolled back and resultBool stays false.
                       tran.Rollback();
                   }
               }
               conn.Close();
           }
           return resultBool;
       }
       #endregion

       #region 撤销发货
       /// <summary>
       ///  撤销发货
       /// </summary>
       /// <param name="logisticsId">物流信息ID</param>
       public bool ReturnOutput(Guid manufacturersId,Guid quarazoDataId, Guid userId, string userAccount,
           long logisticsId, List<Model.OutputData> outputList,bool isOpenCall=false)
       {
           // Cancels a shipment in one transaction. It writes back each output row, deletes the
           // logistics row and every mid row with its LogisticsId, and, when the shipment was part
           // of a merged output, hands the pre-delete record to MergeOutputDal.CheckDelete. The
           // results of these calls are not checked, so a rollback happens only when a step
           // throws. In that case the method returns false.
           plmidDal = new Product_logistics_mid(_dbName);
           outputDal = new OutputData(_dbName);
           mergeoutputDal = new MergeOutputDal(_dbName);
           mergeoutputlogDal = new MergeOutputOperationLog(_dbName);
           bool resultBool = false;
           using (SqlConnection conn = new SqlConnection(this.ConnectionString))
           {
               conn.Open();
               using (SqlTransaction tran = conn.BeginTransaction())
               {
                   try
                   {
                       // Read before the delete below so that MergeOutputId is still known once
                       // the row is gone. This read is made without the transaction.
                       Model.LogisticsData logic = this.GetModel(logisticsId);

                       for (int I = 0; I < outputList.Count(); I++)
                       {
                           outputDal.Update(outputList[I], tran);
                       }
                       this.Delete(logisticsId, tran);

                       // Removes the mid rows by a WHERE on the numeric id. For example,
                       // logisticsId 1024 gives the filter [LogisticsId]=1024.
                       plmidDal.DeleteByWhere(string.Format("[LogisticsId]={0}", logisticsId), tran);

                       // Guid.Empty marks a shipment outside any merged output. A null record also
                       // skips the merge step.
                       if (logic != null && logic.MergeOutputId != Guid.Empty)
                       {
                           mergeoutputDal.CheckDelete(manufacturersId, quarazoDataId, userAccount, logic,tran);
                           
                       }

                       tran.Commit();
                       resultBool = true;
                   }
                   catch
                   {
                       tran.Rollback();
                       return false;
                   }
               }
               conn.Close();
           }
           return resultBool;
       }
       #endregion 

       #region 撤销发货（分销）
       /// <summary>
       ///  撤销发货（分销）
       /// </summary>
       /// <param name="logisticsId">物流信息ID</param>
       public bool ReturnOutputAgency(Guid manufacturersId, Guid quarazoDataId, Guid userId, string userAccount,
           long logisticsId, List<Model.OutputData> outputList, bool isOpenCall = false)
       {
           // Follows the same cancel sequence as ReturnOutput but handles the merged output inline
           // instead of through CheckDelete. After deleting this shipment, it looks for other
           // logistics rows with the same MergeOutputId and deletes the merge record when none
           // remain. In either case it writes a MergeOutputOperationLog entry for the cancel. As
           // in ReturnOutput, only an exception causes a rollback and a false result.
           plmidDal = new Product_logistics_mid(_dbName);
           outputDal = new OutputData(_dbName);
           multiLevelDal = new MultiLevelProductDal(_dbName);
           mergeoutputDal = new MergeOutputDal(_dbName);
           mergeoutputlogDal = new MergeOutputOperationLog(_dbName);
           bool resultBool = false;
           using (SqlConnection conn = new SqlConnection(this.ConnectionString))
           {
               conn.Open();
               using (SqlTransaction tran = conn.BeginTransaction())
               {
                   try
                   {
                       // Read before deletion because both MergeOutputId and OutputNo are needed
                       // later for the merge check and the log message.
                       Model.LogisticsData logic = this.GetModel(logisticsId);

                       for (int I = 0; I < outputList.Count(); I++)
                       {
                           outputDal.Update(outputList[I], tran);
                       }
                       this.Delete(logisticsId, tran);

                       plmidDal.DeleteByWhere(string.Format("[LogisticsId]={0}", logisticsId), tran);

                       if (logic != null && logic.MergeOutputId != Guid.Empty)
                       {
                           // Uses the transactional GetList overload so the count reflects the
                           // delete just made in this transaction. For example, if a merge holds
                           // shipments A and B, cancelling A still finds B and keeps the merge,
                           // and cancelling B afterwards finds nothing and deletes it.
                           IList<Model.LogisticsData> logistics = BraveRel.Comm.DataTableHelper.DataTableToList<Model.LogisticsData>(GetList(
                               string.Format(" MergeOutputId='{0}'",logic.MergeOutputId), tran));
                           // A null list and an empty list both mean no shipment remains in the
                           // merge.
                           if (logistics == null || logistics.Count <= 0)
                           {
                               mergeoutputDal.Delete(logic.MergeOutputId, tran);
                           }

                           // The log is tied to the merge record and tagged as a sales bill with
                           // the OutputCancel operation and the cancelled output number. Position,
                           // ActionName and ControllersName are taken from Utility.
                           Model.MergeOutputOperationLog log = new Model.MergeOutputOperationLog()
                           {
                               Id = Guid.NewGuid(),
                               ManufacturersId = manufacturersId,
                               CustomerId = quarazoDataId,
                               MergeOutputId = logic.MergeOutputId,
                               Position = Utility.GetPositionName(),
                               ActionName = Utility.GetActionName(),
                               ControllersName = Utility.GetControllersName(),
                               BillType = (int)Model.Enum.BillType.BillSales,
                               OpType = (int)Model.Enum.BillOpType.OutputCancel,
                               OpTypeName = Model.Enum.BillOpTypeName.ToName(Model.Enum.BillOpType.OutputCancel),
                               Message = string.Format("取消出库，出库单号:{0}", logic.OutputNo),
                               CreateTime = DateTime.Now,
                               Creater = userAccount
                           };
                           // Written even when the merge record itself was deleted just above.
                           mergeoutputlogDal.Add(log,tran);
                       }

                       tran.Commit();
                       resultBool = true;
                   }
                   catch
                   {
                       tran.Rollback();
                       return false;
                   }
               }
               conn.Close();
           }
           return resultBool;
       }
       #endregion 

       /// <summary>
       /// 签收物流
       /// </summary>
       public bool Receive(Model.LogisticsData item, List<Model.MultiLevelProduct> multiLevelList,bool isAgency)
       {
           // Signs for a shipment in one transaction. It stamps ReceiveTime, updates the logistics
           // row and, for agency shipments, updates each multi-level product row. Update results
           // are not checked, so only an exception rolls back and returns false.
           multiLevelDal = new MultiLevelProductDal(_dbName);
           SupplierOrderDal sorderDal = new SupplierOrderDal(_dbName);
           bool resultBool = false;
           using (SqlConnection conn = new SqlConnection(this.ConnectionString))
           {
               conn.Open();
               using (SqlTransaction tran = conn.BeginTransaction())
               {
                   try
                   { 
                       // Set on the caller's object before the update, so the caller sees the
                       // stamped time afterwards even if the transaction is later rolled back.
                       item.ReceiveTime = DateTime.Now;
                       //修改物流信息状态
                       this.Update(item,tran);
                       //修改多级代发状态
                       if (isAgency && multiLevelList != null)
                       {
                           // Runs only for agency shipments with a non-null list. An empty list
                           // updates nothing.
                           for (int i = 0; i < multiLevelList.Count(); i++)
                           {
                               multiLevelDal.Update(multiLevelList[i],tran);
                           }
                       }
                       tran.Commit();
                       resultBool = true;
                   }
                   catch
                   {
                       tran.Rollback();
                       return false;
                   }
               }
               conn.Close();
           }
           return resultBool;
       }
       #endregion

       #region 更新物流状态
       /// <summary>
       /// 更新物流信息
       /// </summary>
       /// <param name="list">物流信息List</param>
       /// <returns></returns>
       public bool UpdateLogistics(List<Model.LogisticsData> list)
       {
           // Updates every record in list order inside one transaction. It stops at the first
           // Update that returns false, rolls back all earlier updates and returns false. An empty
           // list commits and returns true. A null list throws on Count, is caught, and returns
           // false.
           bool resultValue = false;
           using (SqlConnection conn = new SqlConnection(this.ConnectionString))
           {
               conn.Open();
               using (SqlTransaction tran = conn.BeginTransaction())
               {
                   try
                   {
                       for (int i = 0; i < list.Count; i++)
                       {
                           // resultValue holds the per-row result so the early return can pass the
                           // false straight back.
                           resultValue = this.Update(list[i],tran);
                           if (!resultValue)
                           {
                               tran.Rollback();
                               return resultValue;
                           }
                       }
                       tran.Commit();
                       resultValue = true;
                   }
                   catch
                   {
                       tran.Rollback();
                       return false;
                   }
               }
               conn.Close(); 
           }
           return resultValue;
       }
       #endregion
        
       /// <summary>
       /// Pages the View_Shipments_Order view through the inherited pager after filtering the WHERE
       /// fragment. On an exception it reports the error, sets Counts to 0 and returns null.
       /// </summary>
       public DataTable GetListByView(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
       {
           try
           {
               strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
               // The pager receives pageSize before pageIndex, the same order as this method's own
               // parameters.
               return this.GetListByPager("View_Shipments_Order", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
           }
           catch (Exception ex)
           {
               ExceptionHandler.HandleException(ex);
               Counts = 0;
               return null;
           }
       }

       #region 配送管理
       /// <summary>
       /// 获取配送列表
       /// </summary>
       /// <param name="where">where条件语句</param>
       public DataTable GetShipmentDetailList(string where)
       {
           where = SQLHelper.whereSQLFilterKeyWord(where);
           // The filtered fragment is placed directly after WHERE, so the caller must supply a
           // real condition. Rows come with the newest outputTime first, and ties are broken by
           // orderNo ascending. This method has no try/catch, so errors reach the caller.
           string strSql = String.Format(@"SELECT * FROM [View_Shipments_Order] WHERE {0} ORDER BY [outputTime] desc, [orderNo]",
               where);
           return this.Query(strSql).Tables[0];
       }

       /// <summary>
       /// 根据logisticsId查询配送详情
       /// </summary>
       public DataTable GetShipmentProductList(Guid manufacturersId, Guid quarazoDataId, string logisticsIds, string strWhere,
           string orderby)
       {
           // Calls Proc_View_ShipmentsDetail_Product with both Guid ids as strings, the
           // logisticsIds text, the filtered WHERE fragment and the ORDER BY text. It returns the
           // first result table, or null after reporting an exception.
           try
           {
               strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
               SqlParameter[] parameters ={                
                                     new SqlParameter("@ManufacturersId",SqlDbType.VarChar,100),
                                    new SqlParameter("@QuarazoDataId",SqlDbType.VarChar,100),
                                     new SqlParameter("@LogisticsIds",SqlDbType.VarChar,1000000), 
                                     new SqlParameter("@Wheres",SqlDbType.VarChar,1000000),                                  
                                      new SqlParameter("@OrderBys",SqlDbType.VarChar,1000000) 

                                     };
               // Values are assigned by array index and must follow the declaration order above: 0
               // ManufacturersId, 1 QuarazoDataId, 2 LogisticsIds, 3 Wheres, 4 OrderBys. Only
               // strWhere goes through the keyword filter, and orderby is sent as given.
               parameters[0].Value = manufacturersId.ToString();
               parameters[1].Value = quarazoDataId.ToString();
               parameters[2].Value = logisticsIds;
               parameters[3].Value = strWhere;
               parameters[4].Value = orderby;
               return this.RunProcedureOutDataSet("Proc_View_ShipmentsDetail_Product", parameters).Tables[0];

           }
           catch (Exception ex)
           {
               ExceptionHandler.HandleException(ex);
               return null;
           }
       }
       #endregion

       /// <summary>
       /// Runs Proc_View_Logistics_Order for one order id and a logisticsIds string, with the same
       /// string-converted ids and filtered WHERE fragment as GetShipmentProductList. No ordering
       /// parameter is sent, and errors are reported and yield null.
       /// </summary>
       public DataTable GetLogisticsOrderView(Guid manufacturersId, Guid quarazoDataId, long orderId, string logisticsIds, string strWhere)
       {
           try
           {
               strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
               SqlParameter[] parameters ={
                                      new SqlParameter("@ManufacturersId",SqlDbType.VarChar,100),
                                    new SqlParameter("@QuarazoDataId",SqlDbType.VarChar,100),                    
                                      new SqlParameter("@OrderId",SqlDbType.BigInt,50),
                                     new SqlParameter("@LogisticsIds",SqlDbType.VarChar,1000000), 
                                     new SqlParameter("@Wheres",SqlDbType.VarChar,1000000)                                    
                                     };
               // Filled by index to match the declaration order: ManufacturersId, QuarazoDataId,
               // OrderId, LogisticsIds, Wheres.
               parameters[0].Value = manufacturersId.ToString();
               parameters[1].Value = quarazoDataId.ToString();
               parameters[2].Value = orderId;
               parameters[3].Value = logisticsIds;
               parameters[4].Value = strWhere;
               return this.RunProcedureOutDataSet("Proc_View_Logistics_Order", parameters).Tables[0];

           }
           catch (Exception ex)
           {
               ExceptionHandler.HandleException(ex);
               return null;
           }
       }

       /// <summary>
       /// Runs Proc_View_Logistics_Product for a single logistics id. The WHERE text parameter is
       /// declared far longer than the ORDER BY one, which is declared as 500 characters. Errors
       /// are reported and yield null.
       /// </summary>
       public DataTable GetLogisticsProductView(Guid manufacturersId, Guid quarazoDataId, long logisticsId, string strWhere, string orderBy)
       {
           try
           {
               strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
               SqlParameter[] parameters ={
                                      new SqlParameter("@ManufacturersId",SqlDbType.VarChar,100),
                                    new SqlParameter("@QuarazoDataId",SqlDbType.VarChar,100),                    
                                      new SqlParameter("@LogisticsId",SqlDbType.BigInt,50),
                                     new SqlParameter("@Wheres",SqlDbType.VarChar,1000000), 
                                     new SqlParameter("@OrderBys",SqlDbType.VarChar,500)                                   
                                     };
               parameters[0].Value = manufacturersId.ToString();
               parameters[1].Value = quarazoDataId.ToString();
               parameters[2].Value = logisticsId;
               parameters[3].Value = strWhere;
               parameters[4].Value = orderBy;
               return this.RunProcedureOutDataSet("Proc_View_Logistics_Product", parameters).Tables[0];

           }
           catch (Exception ex)
           {
               ExceptionHandler.HandleException(ex);
               return null;
           }
       }
       /// <summary>
       /// 打印计数器+1
       /// </summary>
       /// <param name="id">主键ID</param>
       public bool UpdataPrintCount(long id)
       {
           // Increments PrintCount inside the UPDATE statement instead of writing back a value
           // read earlier, so two prints at the same time each add one. It returns true when at
           // least one row matched the id, and false for an unknown id. A NULL PrintCount stays
           // NULL, because NULL + 1 is NULL in SQL.
           StringBuilder strBuilder = new StringBuilder();
           strBuilder.Append("UPDATE logisticsData SET PrintCount = PrintCount + 1 WHERE id = @id");
           SqlParameter[] parameters = {
                    new SqlParameter("@id",SqlDbType.BigInt) };
           parameters[0].Value = id;
           return this.ExecuteSql(strBuilder.ToString(), parameters) > 0;
       }


       /// <summary>
       /// Reads LogisticsData rows, inside the given transaction when there is one, so that
       /// uncommitted changes made on it are visible. ReturnOutputAgency and GetModel(id, tran)
       /// depend on this. Without a transaction it defers to the base GetList(strWhere).
       /// </summary>
       public DataTable GetList(string strWhere, SqlTransaction tran)
       {
           if (tran == null)
           {
               return GetList(strWhere);
           }
           try
           {
               StringBuilder strSql = new StringBuilder();
               strSql.Append("select * ");
               strSql.Append(" FROM LogisticsData ");
               // A blank or whitespace filter selects every row. A null strWhere throws on Trim,
               // is reported, and yields null.
               if (strWhere.Trim() != "")
               {
                   strSql.Append(" where " + strWhere);
               }
               return this.QueryTran(strSql.ToString(), tran).Tables[0];
           }
           catch (Exception ex)
           {
               ExceptionHandler.HandleException(ex);
               return null;
           }
       }
       public Model.LogisticsData GetModel(long id, SqlTransaction tran)
       {

           // Looks up one row by numeric id. For example, id 42 becomes the filter Id=42. It
           // returns the first mapped model, or null when the list is null or empty.
           IList<Model.LogisticsData> modelList = DataTableHelper.DataTableToList<Model.LogisticsData>(
               this.GetList(string.Format("Id={0}", id), tran));
           if (modelList != null && modelList.Count > 0)
           {
               return modelList[0];
           }
           return null;
       }


       /// <summary>
       /// 检查添加或删除出库明细
       /// </summary>
       /// <param name="orderId"></param>
       /// <returns></returns>
       public ReturnData CheckDelOrAddOutput(long orderId)
       {
           // Brings an order's output rows in line with its current product lines, matching on the
           // pair ProductId and IsGift. A line without an output row gets a new one. An output row
           // with OrderCount 0 takes the line's count. An output row with no matching line is
           // deleted together with its logistics and mid rows. Result starts false with a default
           // message, and only a full commit sets it true. The first failed write rolls back and
           // returns with a message naming that step.
           ReturnData result = new ReturnData() { Result = false, Message = "更新出库明细失败" };
           plmidDal = new Product_logistics_mid(_dbName);
           outputDal = new OutputData(_dbName);
           orderpromidDal = new OrderProductDetailDal(_dbName);

           using (SqlConnection conn = new SqlConnection(this.ConnectionString))
           {
               conn.Open();
               using (SqlTransaction tran = conn.BeginTransaction())
               {
                   try
                   {
                       // The three reads are made without the transaction, before any write.
                       IList<Model.Order_product_mid> modelList = DataTableHelper.DataTableToList<Model.Order_product_mid>(
                   orderpromidDal.GetList(string.Format("OrderId={0}", orderId)));

                       // A null output list becomes an empty one, so the join below treats every
                       // order line as unmatched.
                       IList<Model.OutputData> outputModelList = DataTableHelper.DataTableToList<Model.OutputData>(
                   outputDal.GetList(string.Format("OrderId={0}", orderId))) ?? new List<Model.OutputData>();

                       // Gets the mid rows of every logistics row of the order through a subquery
                       // on OrderId.
                       IList<Model.Product_logistics_mid> plmidmodelList = DataTableHelper.DataTableToList<Model.Product_logistics_mid>(
                   plmidDal.GetList(string.Format("LogisticsId in(select Id from LogisticsData where OrderId={0})", orderId))) ?? new List<Model.Product_logistics_mid>();

                       // With no order lines, nothing is added, updated or deleted, but the
                       // transaction still commits and Result becomes true.
                       if (modelList != null && modelList.Count > 0)
                       {
                           // Left outer join from order lines to output rows on ProductId and
                           // IsGift. Each line appears once per matching output, or once with
                           // output null when it has none. For example, lines (P1, false) and (P2,
                           // true) against a single output (P1, false) give the pairs (P1, output)
                           // and (P2, null).
                           var queryResult = modelList.GroupJoin(outputModelList, 
                               orderdetail => new { orderdetail.ProductId, orderdetail.IsGift },
                               output => new { output.ProductId, output.IsGift },
                               (orderdetail, emptyoutput) => new { orderdetail, emptyoutput })
                             .SelectMany(a => a.emptyoutput.DefaultIfEmpty(),
                                 (a, output) => new { a.orderdetail, output });

                           foreach (var op in queryResult.Where(op => op.output == null))
                           {
                               // The new row has nothing shipped yet, is released, and copies the
                               // line's OrderCount, IsGift and OrderIndex.
                               if (!outputDal.Add(new Model.OutputData()
                                    {
                                        Id = GetRandomId.CreateModelId(),
                                        OrderId = op.orderdetail.OrderId,
                                        ProductId = op.orderdetail.ProductId,
                                        OrderCount = op.orderdetail.OrderCount,
                                        OutputCount = 0,
                                        IsAllOutput = false,
                                        Release = true,
                                        IsGift = op.orderdetail.IsGift,
                                        OrderIndex = op.orderdetail.OrderIndex
                                    }, tran))
                               {
                                   tran.Rollback();
                                   conn.Close();
                                   result.Message = "增加出库明细失败";
                                   return result;
                               }
                           }

                           // Only outputs whose OrderCount is 0 are refilled from the line and
                           // marked not fully output. Rows with a nonzero count are left as they
                           // are, even when the line's count differs.
                           foreach (var op in queryResult.Where(op => op.output != null && op.output.OrderCount == 0))
                           {
                               op.output.OrderCount = op.orderdetail.OrderCount;
                               op.output.IsAllOutput = false;
                               if (!outputDal.Update(op.output, tran))
                               {
                                   tran.Rollback();
                                   conn.Close();
                                   result.Message = "更新出库明细失败";
                                   return result;
                               }
                           }

                           // Reverse left join from output rows to order lines. It picks the
                           // outputs whose ProductId and IsGift pair no longer appears on the
                           // order, and only those are deleted.
                           foreach (var output in outputModelList
                               .GroupJoin(modelList,
                                 output => new { output.ProductId, output.IsGift },
                                 orderdetail => new { orderdetail.ProductId, orderdetail.IsGift },
                                 (output, emptyorderdetail) => new { output, emptyorderdetail })
                             .SelectMany(a => a.emptyorderdetail.DefaultIfEmpty(),
                                 (a, orderdetail) => new { orderdetail, a.output })
                             .Where(op => op.orderdetail == null))
                           {
                               if (!outputDal.Delete(output.output.Id, tran))
                               {
                                   tran.Rollback();
                                   conn.Close();
                                   result.Message = "删除出库明细失败";
                                   return result;
                               }
                               // Collects the mid rows with the deleted output's ProductId and
                               // IsGift. Each distinct LogisticsId among them has its whole
                               // logistics row deleted once, and then each mid row is deleted. For
                               // example, mids 1 and 2 on logistics 10 and mid 3 on logistics 11
                               // delete logistics 10 and 11, then mids 1, 2 and 3.
                               if (plmidmodelList != null && plmidmodelList.Count > 0)
                               {
                                   List<Model.Product_logistics_mid> delPlmidModelList = plmidmodelList.Where(lp => lp.ProductId == output.output.ProductId && lp.IsGift == output.output.IsGift)
                                       .ToList();
                                   foreach (long logisticsIds in
                                       delPlmidModelList.GroupBy(logistics => logistics.LogisticsId)
                                       .Select(grouplogistics => grouplogistics.Key))
                                   {
                                       if (!Delete(logisticsIds, tran))
                                       {
                                           tran.Rollback();
                                           conn.Close();
                                           result.Message = "删除物流信息失败";
                                           return result;
                                       }
                                   }
                                   foreach (Model.Product_logistics_mid logistics in delPlmidModelList)
                                   {
                                       if (!plmidDal.Delete(logistics.Id, tran))
                                       {
                                           tran.Rollback();
                                           conn.Close();
                                           result.Message = "删除物流信息失败";
                                           return result;
                                       }
                                   }
                               }
                           }
                       }

                       tran.Commit();
                       result.Result = true;
                   }
                   catch (Exception ex)
                   {
                       // After an exception, the error is reported and the transaction rolled
                       // back. Result stays false with the default message.
                       ExceptionHandler.HandleException(ex);
                       tran.Rollback();
                   }
               }
               conn.Close();
           }
           return result;
       }

       /// <summary>
       /// 获取物流客户视图
       /// </summary>
       /// <param name="strWhere"></param>
       /// <returns></returns>
       public DataTable GetLogisticsCustomView(string strWhere)
       {
           // Selects from View_Logistics_Custom. A blank filter returns every row, and a non-blank
           // one is keyword-filtered and appended after WHERE. A null strWhere throws on Trim,
           // which is reported and yields null.
           try
           {
               StringBuilder strSql = new StringBuilder();
               strSql.Append("select * ");
               strSql.Append(" FROM View_Logistics_Custom ");
               if (strWhere.Trim() != "")
               {
                   strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                   strSql.Append(" where " + strWhere);
               }
               return Query(strSql.ToString()).Tables[0];
           }
           catch (Exception ex)
           {
               ExceptionHandler.HandleException(ex);
               return null;
           }
       }

       #region 物流单
       /// <summary>
       /// 分页获取物流单(LWH)
       /// </summary>
       /// <param name="strWhere"></param>
       /// <param name="orderBy"></param>
       /// <param name="pageIndex"></param>
       /// <param name="pageSize"></param>
       /// <param name="counts"></param>
       /// <returns></returns>
       public DataTable GetLogisticsListLWH(string strWhere, string orderBy, int pageIndex, int pageSize, out int counts)
       {
           // Set before the try so counts already holds 0 if the pager throws. This method takes
           // pageIndex before pageSize, but the pager is given pageSize first.
           counts = 0;
           try
           {
               strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
               return this.GetListByPager("View_Logistics_LWH", "*", strWhere, orderBy, pageSize, pageIndex, out counts);
           }
           catch (Exception ex)
           {
               ExceptionHandler.HandleException(ex);
               return null;
           }
       }
       /// <summary>
       /// 获取物流主表明细
       /// </summary>
       /// <param name="strWhere"></param>
       /// <returns></returns>
       public DataTable GetLogisticsDetailListLWH(string strWhere)
       {
           // Checks IsNullOrEmpty instead of Trim. Null and empty therefore select every row,
           // while a whitespace-only filter is still appended after WHERE.
           try
           {
               StringBuilder strSql = new StringBuilder();
               strSql.Append("select * ");
               strSql.Append(" FROM View_Logistics_Product_LWH ");
               if (!string.IsNullOrEmpty(strWhere))
               {
                   strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                   strSql.Append(" WHERE " + strWhere);
               }
               return Query(strSql.ToString()).Tables[0];
           }
           catch (Exception ex)
           {
               ExceptionHandler.HandleException(ex);
               return null;
           }
       }
       #endregion

       #region 供应商订单发货
       /// <summary>
       /// Ships a supplier order in one transaction. It reserves one logistics number and one
       /// purchase-in number per logistics record, then inserts each logistics row with its mid
       /// rows, updates the output rows, inserts the stock-in bills and their details, and
       /// subtracts each StockSetting quantity from stock. Any false result rolls back and returns
       /// false. An exception rolls back, is reported, and also returns false.
       /// </summary>
       public bool SupplierShipment(Model.SupplierOrder orderItem, List<Model.LogisticsData> logisticList, List<Model.OutputData> outputList,
           List<Model.StockIn> stockInList,List<Model.StockInDetail> stockInDetailList,List<Model.StockSetting> StockSettingList)
       {
           plmidDal = new Product_logistics_mid(_dbName);
           outputDal = new OutputData(_dbName);
           bllNoFormulateDal = new BillNoFormulateDal(_dbName);
           StockInDal stockInDal = new StockInDal(_dbName);
           StockInDetailDal stockInDetailDal = new StockInDetailDal(_dbName);
           StockSettingDal stockSettingDal = new StockSettingDal(_dbName);
           using (SqlConnection conn = new SqlConnection(this.ConnectionString))
           {
               conn.Open();
               using (SqlTransaction tran = conn.BeginTransaction())
               {
                   try
                   {
                       // Both number batches are sized by logisticList.Count, so stockInList may
                       // hold at most that many bills. For example, three logistics records
                       // reserve three numbers of each kind. A missing number makes the indexing
                       // below throw, which ends in the catch.
                       IList<string> logisticsNo = bllNoFormulateDal.GetBillNoAndUpdate(orderItem.ManufacturersId,
                           Model.Enum.BillType.BillPerperty, logisticList.Count, tran) ?? new List<string>();

                       IList<string> stockInNo = bllNoFormulateDal.GetBillNoAndUpdate(orderItem.ManufacturersId,
                           Model.Enum.BillType.BillPurchaseIn, logisticList.Count, tran) ?? new List<string>();

                       for (int I = 0; I < logisticList.Count; I++)
                       {
                           // logisticList[I] takes the I-th reserved logistics number before it is
                           // inserted.
                           logisticList[I].OutputNo = logisticsNo[I];
                           if (!this.Add(logisticList[I], tran))
                           {
                               tran.Rollback();
                               return false;
                           }
                           // Each logistics record carries its own mid rows in
                           // Product_logistics_midList, and they are inserted right after their
                           // parent row.
                           foreach (Model.Product_logistics_mid mid in logisticList[I].Product_logistics_midList)
                           {
                               if (!plmidDal.Add(mid, tran))
                               {
                                   tran.Rollback();
                                   return false;
                               }
                           }
                       }
                       foreach (Model.OutputData outputdata in outputList)
                       {
                           //修改出库数
                           if (!outputDal.Update(outputdata, tran))
                           {
                               tran.Rollback();
                               return false;
                           }
                       }

                       for (int i = 0; i < stockInList.Count; i++)
                       {
                           // Stock-in bill i takes the i-th reserved purchase-in number.
                           stockInList[i].BillNo = stockInNo[i];
                           if (!stockInDal.Add(stockInList[i], tran))
                           {
                               tran.Rollback();
                               return false;
                           }
                       }
                       foreach (Model.StockInDetail detail in stockInDetailList)
                       {
                           if (!stockInDetailDal.Add(detail, tran))//入库明细
                           {
                               tran.Rollback();
                               return false;
                           }
                       }
                       foreach (Model.StockSetting set in StockSettingList)
                       {
                           // Subtracts in SQL for the row matching the setting's ProductId and
                           // CustomerId. For example, a setting with StockQty 5 produces
                           // StockQty=StockQty-5.
                           if (!stockSettingDal.Update(
                                string.Format("StockQty=StockQty-{0}", set.StockQty),
                               string.Format("ProductId={0} AND CustomerId = '{1}'", set.ProductId, set.CustomerId), tran))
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
                       tran.Rollback();
                       ExceptionHandler.HandleException(ex); 
                   }
               }
           }
           // Reached only after an exception, because every other path returns inside the try.
           return false;
       }
       #endregion

       /// <summary>
       /// Reads View_Supplier_Logistics_Order with an optional keyword-filtered WHERE. Null and
       /// empty filters select every row, and errors are reported and yield null.
       /// </summary>
       public DataTable GetSupplierLogisticsList(string strWhere)
       {
           try
           {
               StringBuilder strSql = new StringBuilder();
               strSql.Append("select * ");
               strSql.Append(" FROM View_Supplier_Logistics_Order ");
               if (!string.IsNullOrEmpty(strWhere))
               {
                   strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                   strSql.Append(" where " + strWhere);
               }
               return Query(strSql.ToString()).Tables[0];
           }
           catch (Exception ex)
           {
               ExceptionHandler.HandleException(ex);
               return null;
           }
       }

       /// <summary>
       /// Same pattern over View_Supplier_Logistics_Product, with an optional ORDER BY appended as
       /// given.
       /// </summary>
       public DataTable GetSupplierLogisticsProduct(string strWhere, string orderBy)
       {
           try
           {
               StringBuilder strSql = new StringBuilder();
               strSql.Append("select * ");
               strSql.Append(" FROM View_Supplier_Logistics_Product ");
               if (!string.IsNullOrEmpty(strWhere))
               {
                   strWhere = SQLHelper.whereSQLFilterKeyWord(strWhere);
                   strSql.Append(" where " + strWhere);
               }
               if (!string.IsNullOrEmpty(orderBy))
               {
                   strSql.Append(" ORDER BY " + orderBy);
               }
               return Query(strSql.ToString()).Tables[0];

           }
           catch (Exception ex)
           {
               ExceptionHandler.HandleException(ex);
               return null;
           }
       }
       /// <summary>
       /// Receives one supplier shipment in one transaction. It sets the logistics state to
       /// AlreadyInStock with the current time, writes a PurchaseIn stock record for each stock-in
       /// detail, and then moves the stock-in bill from status 1 to 2.
       /// </summary>
       public bool ReceiveSupplier(Model.LogisticsData item, Model.StockIn stockInItem, List<Model.StockInDetail> stockInDetailList)
       {
           StockInDal stockInDal = new StockInDal(_dbName);
           StockRecordDal recordDal = new StockRecordDal(_dbName);
           using (SqlConnection conn = new SqlConnection(this.ConnectionString))
           {
               conn.Open();
               using (SqlTransaction tran = conn.BeginTransaction())
               {
                   try
                   {
                       // Updates by SET and WHERE fragments. A false result aborts before any
                       // stock record is written.
                       if (!Update(string.Format("State={0},ReceiveTime='{1}'",(int)Model.Enum.ShipmentsState.AlreadyInStock,DateTime.Now),
                           string.Format("Id={0}",item.Id),tran))
                       {
                           tran.Rollback();
                           return false;
                       }
                       for (int i = 0; i < stockInDetailList.Count; i++)
                       {
                           Model.StockRecord record = new Model.StockRecord();
                           record.Id = GetRandomId.CreateModelId();
                           // Both ManufacturersId and CustomerId take the stock-in bill's
                           // CustomerId. OldStockQty is 0, and "+" is passed to InsertStockRecord
                           // together with the detail quantity.
                           record.ManufacturersId = stockInItem.CustomerId;
                           record.CustomerId = stockInItem.CustomerId;
                           record.CreateTime = DateTime.Now;
                           record.ProductId = stockInDetailList[i].ProductId;
                           record.StockRoomId = stockInDetailList[i].RoomId;
                           record.StockQty = stockInDetailList[i].Qty;
                           record.OldStockQty = 0;
                           record.Type = (int)StockRecordType.PurchaseIn;
                           record.Remark = "入库单";
                           record.Source = (int)StockRecordSource.System;
                           record.Creater = "系统生成";
                           // A failed stock record is only reported, with the order id, product
                           // and quantity. The loop and the transaction carry on.
                           if (!recordDal.InsertStockRecord(tran, record, "+"))//库存
                           {
                               ExceptionHandler.HandleException(
                                   string.Format("供应商订单入库，记录库存失败。订单Id：【{0}】，商品名称：【{1}】，入库数量：【{2}】",
                                       item.OrderId,
                                       stockInDetailList[i].ProductIdStr,record.StockQty));
                           }
                       }
                       // The condition BillStatusId=1 limits the change to a bill still in status
                       // 1. A false result rolls back the state change and the stock records.
                       if (!stockInDal.Update("BillStatusId=2",
                           string.Format("Id='{0}' AND BillStatusId=1 ", stockInItem.Id), tran))
                       {
                           tran.Rollback();
                           return false;
                       }
                       tran.Commit();
                       return true;
                   }
                   catch (Exception ex)
                   {
                       // The exception is reported and false is returned. The uncommitted
                       // transaction is rolled back when the using block disposes it.
                       ExceptionHandler.HandleException(ex);
                   }
               }
           }
           return false;
       }

       /// <summary>
       /// Receives several shipments of one supplier order in one transaction. For each logistics
       /// record it marks the state AlreadyInStock, finds the stock-in bill whose
       /// SupplierLogisticId equals the record's Id, writes a stock record per detail of that bill,
       /// and moves the bill from status 1 to 2. Finally it sets the order's FeedbackState to
       /// Signed.
       /// </summary>
       public bool ReceiveSupplier(long orderId, List<Model.LogisticsData> logisticList, List<Model.StockIn> stockInList, List<Model.StockInDetail> stockInDetailList)
       {
           SupplierOrderDal supplierDal = new SupplierOrderDal(_dbName);
           StockInDal stockInDal = new StockInDal(_dbName);
           StockRecordDal recordDal = new StockRecordDal(_dbName);
           using (SqlConnection conn = new SqlConnection(this.ConnectionString))
           {
               conn.Open();
               using (SqlTransaction tran = conn.BeginTransaction())
               {
                   try
                   {
                       foreach (Model.LogisticsData item in logisticList)
                       {
                           if (!Update(string.Format("State={0},ReceiveTime='{1}'", (int)Model.Enum.ShipmentsState.AlreadyInStock, DateTime.Now),
                               string.Format("Id={0}", item.Id), tran))
                           {
                               tran.Rollback();
                               return false;
                           }
                           // Each logistics record needs a matching stock-in bill. If none
                           // matches, stockInItem is null and reading its Id throws, which is
                           // reported and returns false.
                           Model.StockIn stockInItem = stockInList.FirstOrDefault(t => t.SupplierLogisticId == item.Id);
                           // Only details whose BillId is this bill's Id are recorded.
                           foreach (Model.StockInDetail detail in stockInDetailList.Where(t => t.BillId == stockInItem.Id))
                           {
                               Model.StockRecord record = new Model.StockRecord();
                               record.Id = GetRandomId.CreateModelId();
                               record.ManufacturersId = stockInItem.CustomerId;
                               record.CustomerId = stockInItem.CustomerId;
                               record.CreateTime = DateTime.Now;
                               record.ProductId = detail.ProductId;
                               record.StockRoomId = detail.RoomId;
                               record.StockQty = detail.Qty;
                               record.OldStockQty = 0;
                               record.Type = (int)StockRecordType.PurchaseIn;
                               record.Remark = "入库单";
                               record.Source = (int)StockRecordSource.System;
                               record.Creater = "系统生成";
                               // As in the single-shipment version, a failed stock record is
                               // reported and processing continues.
                               if (!recordDal.InsertStockRecord(tran, record, "+"))//库存
                               {
                                   ExceptionHandler.HandleException(
                                       string.Format("供应商订单入库，记录库存失败。订单Id：【{0}】，商品名称：【{1}】，入库数量：【{2}】",
                                           item.OrderId,
                                           record.ProductIdStr, record.StockQty));
                               }
                           }
                           if (!stockInDal.Update("BillStatusId=2",
                               string.Format("Id='{0}' AND BillStatusId=1 ", stockInItem.Id), tran))
                           {
                               tran.Rollback();
                               return false;
                           }
                       }
                       // The order update is limited to AppointSupply purchase orders. A false
                       // result undoes all the receipts above.
                       if (!supplierDal.Update(string.Format("FeedbackState={0}", (int)FeedbackState.Signed),
                           string.Format("Id={0} AND PurchaseType={1}", orderId, (int)OrderType.AppointSupply), tran))
                       {
                           tran.Rollback();
                           return false;
                       }
                       tran.Commit();
                       return true;
                   }
                   catch (Exception ex)
                   {
                       // The exception is reported and false is returned. Disposing the
                       // uncommitted transaction rolls it back.
                       ExceptionHandler.HandleException(ex);
                   }
               }
           }
           return false;
       }
    }
}
