/*
 * Manages supplier stock through three methods. GetStockList returns paged stock lists from the
 * stored procedure Proc_Supplier_StockList, GetStockRoom returns paged warehouse rooms from
 * View_SupplierStock_Room, and InitStock runs a one-off setup that creates a default room and
 * seeds stock rows. InitStock opens its own connection and transaction. It adds the room through a
 * SupplierStockRoom built with the same database name, then runs one concatenated SQL batch on
 * that transaction, so the room and the seeded rows commit or roll back together. The read methods
 * log exceptions and return null.
 */
using System;
using System.Linq;
using System.Data;
using BraveRel.Model;
using System.Data.SqlClient;
using BraveRel.Comm;
using BraveRel.Redis;

namespace BraveRel.DAL
{
    public class SupplierStockDal : SupplierStock
    {
        /// <summary>
        /// Holds the database name from the constructor so InitStock can build a SupplierStockRoom
        /// against the same database. The parameterless constructor leaves it empty.
        /// </summary>
        private string _dbName = "";
        public SupplierStockDal() { }

        public SupplierStockDal(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
        }
        
        /// <summary>
        /// 获取供应商库存信息
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="afiDataId"></param>
        /// <param name="roomId"></param>
        /// <param name="wheres"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable GetStockList(Guid manufacturersId, Guid afiDataId, Guid roomId, string wheres, string orderBy,
                                        int pageSize, int pageIndex, out int Counts)
        {
            // Counts is assigned before the try so the out parameter has a value even when the
            // catch returns null.
            Counts = 0;
            try
            {

                // wheres passes through SQLHelper.whereSQLFilterKeyWord before it becomes a
                // procedure parameter. orderBy is sent as given.
                wheres = SQLHelper.whereSQLFilterKeyWord(wheres);
                Counts = 0;
                SqlParameter[] parameters = {
					new SqlParameter("@ManufacturersId", SqlDbType.VarChar,100),
                    new SqlParameter("@QuarazoDataId", SqlDbType.VarChar,100),
                    new SqlParameter("@StockRoomId", SqlDbType.VarChar,100),
                    new SqlParameter("@strWhere", SqlDbType.VarChar,1000000),
                    new SqlParameter("@OrderBy", SqlDbType.VarChar,500),
                    new SqlParameter("@pageSize", SqlDbType.VarChar,50),
                    new SqlParameter("@pageIndex", SqlDbType.VarChar,50),
					new SqlParameter("@Counts",	SqlDbType.Int)
					};
                parameters[0].Value = manufacturersId.ToString();
                parameters[1].Value = afiDataId.ToString();
                // An unset roomId (Guid.Empty) is sent as an empty string rather than as GUID
                // text.
                parameters[2].Value = Guid.Empty == roomId ? "" : roomId.ToString();
                parameters[3].Value = wheres;
                parameters[4].Value = orderBy;
                // pageSize and pageIndex are declared VarChar, so these integers reach the
                // procedure as text.
                parameters[5].Value = pageSize;
                parameters[6].Value = pageIndex;
                parameters[7].Direction = ParameterDirection.Output;

                // The first table of the returned DataSet is the page. Counts is filled through
                // RunProcedure's out argument.
                DataSet ds = RunProcedure("Proc_Supplier_StockList", parameters, "ds", out Counts);

                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取库存仓库
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public DataTable GetStockRoom(string strWhere, string orderBy, int pageSize, int pageIndex, out int Counts)
        {
            try
            {
                // GetListByPager on View_SupplierStock_Room does the paging and the total count.
                // strWhere and orderBy are passed as given.
                return GetListByPager("View_SupplierStock_Room", "*", strWhere, orderBy, pageSize, pageIndex, out Counts);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
                Counts = 0;
                return null;
            }
        }


        /// <summary>
        /// 初始化库存数据
        /// </summary>
        /// <param name="manufacturersId"></param>
        /// <param name="quarazoDataId"></param>
        public bool InitStock(Guid manufacturersId, Guid quarazoDataId,bool isNewSup)
        {
            SupplierStockRoom stockRoom = new SupplierStockRoom(_dbName);
            using (SqlConnection conn = new SqlConnection(this.ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        //插入默认仓库
                        BraveRel.Model.SupplierStockRoom stockRoomModel = new BraveRel.Model.SupplierStockRoom()
                        {
                            Id = Guid.NewGuid(),
                            ManufacturersId = manufacturersId,
                            CustomerId = quarazoDataId,
                            RoomNo = "001",
                            RoomName = "默认仓库",
                            Address = "",
                            IsDefault = true,
                            Release = true,
                            Creater = "初始化",
                            CreateTime = DateTime.Now
                        };
                        // The new room gets a fresh Id, room number "001", and IsDefault and
                        // Release set to true. Its Id becomes the RoomId of every seeded stock
                        // row. If Add reports false, the transaction rolls back and the method
                        // returns false before any SQL batch is built.
                        if (!stockRoom.Add(stockRoomModel, trans))
                        {
                            trans.Rollback();
                            return false;
                        }

                        /*将厂商商品，初始化到库存表*/
                        string sql = string.Format(@"INSERT INTO SupplierStock([Id],[ManufacturersId],[CustomerId],[RoomId],[ProductId],[StockQty],[FactQty],[SafeQty],
	                                          [HighQty],[LowQty],[Price],[State],[Remark],[UpdateTime],[CreateTime],[Release],[InTransitQty],[CustomSafeQty])
                                        SELECT NEWID(),ManufacturersId,CustomerId,'{0}',Id,0,StockQty,0,0,0,0,1,'初始化',GETDATE(),GETDATE(),1,0,0
                                        FROM SupplierProduct 
                                        WHERE CustomerId='{1}' AND StockQty<>0 AND Release=1 ", stockRoomModel.Id, quarazoDataId);

                        /*customer_sku*/
                        sql += string.Format(@"  INSERT INTO StockSetting(Id,ManufacturersId,CustomerId,ProductId,StockQty,FactQty,Lower,Upper,safe,CreateTime,UpdateTime,Type,Release) 
                                    SELECT newid(),'{0}',SupplierId,ProductId,OrderQty,0,0,0,0,GETDATE(),GETDATE(),1,1
                                    FROM 
                                    (SELECT SupplierId,ProductId,SUM(OrderCount)-ISNULL(SUM(outputCount),0) OrderQty FROM SupplierOrderDetail
                                    LEFT JOIN SupplierOrder ON SupplierOrderId = SupplierOrder.Id
                                    LEFT JOIN
                                    (
                                        SELECT productId pId,SupplierOrderId,SUM(outputCount)outputCount FROM LogisticsData
                                        LEFT JOIN product_logistics_mid ON logisticsId=LogisticsData.Id
                                        WHERE SupplierOrderId>0
                                        GROUP BY SupplierOrderId,productId
                                    )t ON t.SupplierOrderId=SupplierOrder.Id and SupplierOrderDetail.ProductId=t.pId
                                    WHERE IsDeliverOrder=0 AND SupplierOrder.Release=1 AND SupplierId='{1}'
                                    AND FeedbackState IN ({2},{3})
                                    GROUP BY SupplierId,ProductId)t", manufacturersId, quarazoDataId, 2, 5);
                           

                        
                        // The StockSetting insert above stores, for each product of this supplier,
                        // the ordered quantity minus the shipped quantity. It reads released
                        // orders with IsDeliverOrder 0 and FeedbackState 2 or 5. Example: order A
                        // has 10 of product 3 with 4 shipped, and order B has 5 with none shipped,
                        // so the stored quantity is 15 - 4 = 11. This delete then numbers each
                        // ProductId's StockSetting rows for the customer, newest CreateTime first,
                        // and removes every row after the first, so each product keeps one
                        // setting.
                        sql += string.Format(@" delete t from 
                                  (
                                    select  ROW_NUMBER() over(partition by ProductId order by CreateTime DESC)num,* from StockSetting
                                    WHERE CustomerId='{0}'
                                  )t where t.num>1", quarazoDataId);

                        // The batch first copies each released SupplierProduct row of this
                        // customer with a nonzero StockQty into SupplierStock under the new room.
                        // The product's StockQty goes into FactQty and StockQty starts at 0. When
                        // isNewSup is true the batch is not run, and only the default room is
                        // committed.
                        if (!isNewSup)
                        {
                            ExecuteSqlTran(trans, sql);
                        }
                        // This commit covers the room insert and, for existing suppliers, the
                        // whole batch. Any exception rolls both back, is logged, and returns
                        // false.
                        trans.Commit();
                        return true;
                    }
                    catch (System.Exception er)
                    {
                        trans.Rollback();
                        ExceptionHandler.HandleException(er);
                        return false;
                    }
                }
            }
        }
    }
}
