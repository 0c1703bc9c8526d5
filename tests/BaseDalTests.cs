/*
 * Integration tests for the data-access classes, run against the seed database: paging,
 * transactions a caller owns, batch writes, a stored procedure's outputs, how a DAL picks its
 * database, and writes of several single DALs (scene order, short URLs, second page activities,
 * stock transfers). Every row a test writes is tagged with that test's own ManufacturersId and is
 * removed again in a finally block or in Dispose, so tests never count each other's rows. Tests
 * that need a signed-in account set HttpContext.Current with an in-process session holding a
 * LoginData, and Dispose resets it so the next test starts without one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Web;
using System.Web.SessionState;
using BraveRel.DAL;
using BraveRel.Model;
using Xunit;

namespace BraveRel.Tests
{
    /// <summary>
    /// Rules of the data-access base (BraveRel.DAL/src/BaseDal.cs) that every job rests on, run against the
    /// SQL Server stand-in with the seed manufacturer database (TestEnv.DbName). Each test works on rows of its
    /// own (a fresh ManufacturersId) in the StockRoom table and removes them again.
    /// </summary>
    public class BaseDalTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so each test gets its own Guid;
        /// it is the ManufacturersId (and CustomerId) of every row the test writes and the key all
        /// cleanup deletes by.
        /// </summary>
        readonly Guid _manu = Guid.NewGuid();

        /// <summary>
        /// Runs after each test. The context is cleared first; the cleanup DAL is given the
        /// database name explicitly, so it does not depend on a session.
        /// </summary>
        public void Dispose()
        {
            HttpContext.Current = null;
            new BaseDal(TestEnv.DbName).ExecuteSql("DELETE FROM StockRoom WHERE ManufacturersId=@M", new SqlParameter("@M", _manu));
        }

        /// <summary>
        /// RoomNo is zero-padded ("R03" for n = 3) so that ordering by the text column matches
        /// numeric order; RoomSize = n gives the paging tests a numeric sort key.
        /// </summary>
        BraveRel.Model.StockRoom Room(int n)
        {
            return new BraveRel.Model.StockRoom
            {
                Id = Guid.NewGuid(),
                ManufacturersId = _manu,
                CustomerId = _manu,
                RoomNo = "R" + n.ToString("00"),
                RoomName = "Room " + n,
                RoomSize = n,
                Address = "",
                StoreManager = "",
                Remark = "",
                Release = true
            };
        }

        [Fact]
        public void PagingGivesTheRowsOfEachPageInOrderAndTheTotalCount()
        {
            var dal = new BraveRel.DAL.StockRoom(TestEnv.DbName);
            for (int n = 1; n <= 7; n++)
                Assert.True(dal.Add(Room(n)));
            // The filter is a raw SQL fragment, with the Guid written between single quotes.
            string where = string.Format("ManufacturersId='{0}'", _manu);

            var pages = new List<List<int>>();
            // Seven rows in pages of 3 split as 3 + 3 + 1; page 4 lies past the end and must come
            // back empty, while the total count stays 7 on every page, the empty one included.
            for (int page = 1; page <= 4; page++)
            {
                int count;
                // Sorted by RoomSize DESC, so page 1 holds sizes 7, 6, 5.
                DataTable dt = dal.GetList(where, "RoomSize DESC", 3, page, out count);
                Assert.Equal(7, count);
                var sizes = new List<int>();
                foreach (DataRow row in dt.Rows)
                    sizes.Add(Convert.ToInt32(row["RoomSize"]));
                pages.Add(sizes);
            }

            Assert.Equal(new[] { 7, 6, 5 }, pages[0]);
            Assert.Equal(new[] { 4, 3, 2 }, pages[1]);
            Assert.Equal(new[] { 1 }, pages[2]);
            Assert.Empty(pages[3]);
        }

        [Fact]
        public void PagingOverAQueryCountsItsRowsAndKeepsOnlyTheTablesColumns()
        {
            var dal = new BraveRel.DAL.StockRoom(TestEnv.DbName);
            for (int n = 1; n <= 5; n++)
                Assert.True(dal.Add(Room(n)));

            int count;
            // Page size and page number are both 2 over five rows ordered by RoomNo, so rows 3 and
            // 4 come back (R03, R04).
            DataTable dt = dal.ListByPager(string.Format("SELECT RoomNo, RoomSize FROM StockRoom WHERE ManufacturersId='{0}'", _manu),
                2, 2, "*", "RoomNo", out count);

            Assert.Equal(5, count);
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal("R03", dt.Rows[0]["RoomNo"].ToString());
            Assert.Equal("R04", dt.Rows[1]["RoomNo"].ToString());
            // Only RoomNo and RoomSize, the two columns the query selects, are returned; any
            // helper column used for paging must not appear.
            Assert.Equal(2, dt.Columns.Count);
        }

        [Fact]
        public void WritesInACallersTransactionAreUndoneWhenALaterStatementFails()
        {
            var dal = new BraveRel.DAL.StockRoom(TestEnv.DbName);
            var first = Room(1);
            using (var conn = new SqlConnection(dal.ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        // The row is written through the caller's transaction, not a connection of
                        // the DAL's own.
                        Assert.True(dal.Add(first, tran));
                        // the same primary key again: the statement fails inside the transaction
                        dal.ExecuteSqlTran(tran, "INSERT INTO StockRoom(Id,ManufacturersId) VALUES (@Id,@M)",
                            new SqlParameter("@Id", first.Id), new SqlParameter("@M", _manu));
                        // Reached only if the duplicate insert did not throw; then the row would
                        // be committed and the final assertion would fail.
                        tran.Commit();
                    }
                    catch (SqlException)
                    {
                        // The duplicate key throws SqlException, so Commit is skipped and the
                        // rollback takes back the first insert as well.
                        tran.Rollback();
                    }
                }
            }
            // Checked on a fresh connection after the transaction has ended.
            Assert.False(dal.Exists(first.Id));
        }

        [Fact]
        public void BatchWriteWithoutATransactionWritesAllRowsOrNone()
        {
            var dal = new BaseDal(TestEnv.DbName);
            var table = new DataTable();
            table.Columns.Add("Id", typeof(Guid));
            table.Columns.Add("ManufacturersId", typeof(Guid));
            table.Columns.Add("RoomNo", typeof(string));
            // This column does not exist in StockRoom; the second batch write below succeeds with
            // it present, so columns with no match in the table must not make the write fail.
            table.Columns.Add("NotAColumnOfTheTable", typeof(string));
            Guid a = Guid.NewGuid(), b = Guid.NewGuid();
            table.Rows.Add(a, _manu, "A", "x");
            table.Rows.Add(b, _manu, "B", "x");
            // Repeats Id a, so the third row breaks the primary key.
            table.Rows.Add(a, _manu, "A again", "x");

            // One bad row fails the whole batch: false is returned and the count below shows none
            // of the three rows was kept.
            Assert.False(dal.ExecuteSqlBatchTran(table, "StockRoom"));
            Assert.Equal(0, Convert.ToInt32(dal.GetSingle("SELECT COUNT(1) FROM StockRoom WHERE ManufacturersId=@M", new SqlParameter("@M", _manu))));

            // Removes the duplicate (index 2), leaving rows a and b, which are then both written.
            table.Rows.RemoveAt(2);
            Assert.True(dal.ExecuteSqlBatchTran(table, "StockRoom"));
            Assert.Equal(2, Convert.ToInt32(dal.GetSingle("SELECT COUNT(1) FROM StockRoom WHERE ManufacturersId=@M", new SqlParameter("@M", _manu))));
        }

        [Fact]
        public void AWriteInACallersTransactionIsGoneAfterItsRollback()
        {
            var dal = new BraveRel.DAL.StockRoom(TestEnv.DbName);
            var room = Room(1);
            using (var conn = new SqlConnection(dal.ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    Assert.True(dal.Add(room, tran));
                    // A read inside the same transaction sees the uncommitted row.
                    Assert.Equal(1, dal.QueryTran("SELECT Id FROM StockRoom WHERE Id=@Id", tran, new SqlParameter("@Id", room.Id)).Tables[0].Rows.Count);
                    tran.Rollback();
                }
            }
            // After the rollback the row is gone for any other connection.
            Assert.False(dal.Exists(room.Id));
        }

        [Fact]
        public void AProcedureSetsItsOutputParameterAndReturnValue()
        {
            var dal = new BraveRel.DAL.ProductDataDal(TestEnv.DbName);
            // Next(9999) gives 0 to 9998, so the product id falls in 990000 to 998998, away from
            // seed products.
            long product = 990000 + new Random().Next(9999);
            string msg;
            // With no stock for the product the procedure reports success and leaves the output
            // message empty.
            Assert.True(dal.CheckDeleteProduct(product, out msg));
            Assert.Equal("", msg);

            // Five units of stock for the product make the procedure return false and set its
            // output message to the text checked below.
            dal.ExecuteSql("INSERT INTO Stock (Id, ManufacturersId, ProductId, FactQty) VALUES (@Id, @M, @P, 5)",
                new SqlParameter("@Id", Guid.NewGuid()), new SqlParameter("@M", _manu), new SqlParameter("@P", product));
            try
            {
                Assert.False(dal.CheckDeleteProduct(product, out msg));
                Assert.Equal("商品还有库存，不能删除", msg);
            }
            finally { dal.ExecuteSql("DELETE FROM Stock WHERE ManufacturersId=@M", new SqlParameter("@M", _manu)); }
        }

        [Fact]
        public void MovingACategorySwapsWithANeighbourWhoseIdIsNegative_AndStaysWithoutANeighbour()
        {
            // ids of new categories come from GetRandomId.CreateModelId, which gives negative ids too
            var dal = new BraveRel.DAL.ProductCategoryDataDal(TestEnv.DbName);
            // Parent 990005, say, gives a = 9900051 and b = -9900052, so the two siblings differ
            // in sign; a starts with OrderIndex 1 and b with 2.
            long parent = 990000 + new Random().Next(9999), a = parent * 10 + 1, b = -(parent * 10 + 2);
            foreach (var row in new[] { new object[] { a, 1 }, new object[] { b, 2 } })
                dal.ExecuteSql("INSERT INTO ProductCategoryData (Id, ManufacturersId, CustomerId, Name, Parent, OrderIndex, LevelNum, Release) VALUES (@Id, @M, @M, N'c', @P, @O, 1, 1)",
                    new SqlParameter("@Id", row[0]), new SqlParameter("@M", _manu), new SqlParameter("@P", parent), new SqlParameter("@O", row[1]));
            Func<long, int> index = id => Convert.ToInt32(dal.GetSingle("SELECT OrderIndex FROM ProductCategoryData WHERE Id=@Id", new SqlParameter("@Id", id)));
            try
            {
                // With false, a swaps places with its neighbour b even though b's id is negative:
                // a goes from 1 to 2, b from 2 to 1.
                dal.ModifiedSort(a, false);
                Assert.Equal(2, index(a));
                Assert.Equal(1, index(b));

                // a now has the highest OrderIndex among its siblings and no neighbour to swap
                // with, so both indexes stay as they are.
                dal.ModifiedSort(a, false);
                Assert.Equal(2, index(a));
                Assert.Equal(1, index(b));
            }
            finally { dal.ExecuteSql("DELETE FROM ProductCategoryData WHERE Parent=@P", new SqlParameter("@P", parent)); }
        }

        [Fact]
        public void ADalWithoutANameUsesTheSignedInAccountsDatabase()
        {
            var room = Room(1);
            Assert.True(new BraveRel.DAL.StockRoom(TestEnv.DbName).Add(room));

            // A minimal request context with an in-process session, enough for code that reads
            // HttpContext.Current.Session.
            var context = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("test", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            HttpContext.Current = context;
            // The session key and LoginData.DBName are where a DAL built without a name looks up
            // its database.
            context.Session["accountItem"] = new LoginData { DBName = TestEnv.DbName };

            var unnamed = new BraveRel.DAL.StockRoom();
            Assert.Equal(TestEnv.DbName, unnamed.DataBase);
            // The room was written through the named DAL; finding it through the unnamed one shows
            // both point at the same database.
            Assert.True(unnamed.Exists(room.Id));

            // a name given to the DAL wins over the account's database
            Assert.Equal("WelleLixDB_Sys", new BaseDal("WelleLixDB_Sys").DataBase);
        }

        [Fact]
        public void ADalWithoutANameAndNoSignedInAccountHasNoDatabase()
        {
            HttpContext.Current = null;
            // With no HttpContext and no name the database is the empty string, and an explicit
            // null name behaves the same way.
            Assert.Equal("", new BaseDal().DataBase);
            Assert.Equal("", new BaseDal(null).DataBase);
        }

        // ---- Writes of single data-access classes: scene order, short URLs, second page activities ----

        [Fact]
        public void PuttingASecondLevelSceneOnTopClearsItsSiblingsAndSetsIt()
        {
            // Two second-level scenes under one parent: top starts with IsTop set, other without
            // it.
            var dal = new BraveRel.DAL.SceneDal(TestEnv.DbName);
            Guid parent = Guid.NewGuid();
            var top = new BraveRel.Model.Scene { Id = Guid.NewGuid(), ManufacturersId = _manu, AffiliationId = _manu, Name = "A", Parent = parent, LevelNum = 2, IsTop = true };
            var other = new BraveRel.Model.Scene { Id = Guid.NewGuid(), ManufacturersId = _manu, AffiliationId = _manu, Name = "B", Parent = parent, LevelNum = 2, OrderIndex = 1 };
            try
            {
                Assert.True(dal.Add(top));
                Assert.True(dal.Add(other));

                // Sorting other puts it on top and clears IsTop on its sibling, even though IsTop
                // was not set on the model passed in.
                Assert.True(dal.UpdateSort(other));

                Assert.False(dal.GetModel(top.Id).IsTop);
                Assert.True(dal.GetModel(other.Id).IsTop);
            }
            finally { dal.ExecuteSql("DELETE FROM Scene WHERE ManufacturersId=@M", new SqlParameter("@M", _manu)); }
        }

        [Fact]
        public void AShortUrlIsAddedOnceAndCanBeUpdated()
        {
            var dal = new BraveRel.DAL.ShortUrl(TestEnv.DbName);
            // The URL carries _manu so it is unique to this test; changed is the value written by
            // the update.
            string url = "http://127.0.0.1/shorturl?" + _manu, changed = url + "&changed";
            try
            {
                Assert.True(dal.Add(new BraveRel.Model.ShortUrl { Url = url, Type = 1, CreateTime = DateTime.Now, ExpiringTime = DateTime.Now.AddDays(1) }));
                // Add does not hand back the new Id, so the row is found by its URL; exactly one
                // row shows the URL was stored once.
                DataTable rows = dal.Query("SELECT Id FROM ShortUrl WHERE Url=@U", new SqlParameter("@U", url)).Tables[0];
                Assert.Equal(1, rows.Rows.Count);

                var model = dal.GetModel(Convert.ToInt64(rows.Rows[0]["Id"]));
                model.Url = changed;
                Assert.True(dal.Update(model));
                Assert.Equal(changed, dal.GetModel(model.Id).Url);
            }
            finally { dal.ExecuteSql("DELETE FROM ShortUrl WHERE Url=@U OR Url=@C", new SqlParameter("@U", url), new SqlParameter("@C", changed)); }
        }

        [Fact]
        public void DeletingASecondPageActivityDeletesItsDraftFloors()
        {
            var dal = new BraveRel.DAL.SecondPageActivityDal(TestEnv.DbName);
            // The insert and SCOPE_IDENTITY run in one batch, so GetSingle returns the identity
            // given to this activity.
            long activityId = Convert.ToInt64(dal.GetSingle("INSERT INTO SecondPageActivity(ManufacturersId,Title,Release) VALUES (@M,'activity',1);SELECT SCOPE_IDENTITY()",
                new SqlParameter("@M", _manu)));
            long floorId = 990000 + new Random().Next(9999);
            try
            {
                dal.ExecuteSql("INSERT INTO SecondPageFloorDraft(Id,ManufacturersId,FloorName,ActivityId) VALUES (@Id,@M,'F',@A)",
                    new SqlParameter("@Id", floorId), new SqlParameter("@M", _manu), new SqlParameter("@A", activityId));

                // No published floors are passed, only the one draft floor, so the deletion has to
                // reach the draft table through the list it is given.
                Assert.True(dal.DeleteWithSeries(activityId, new List<BraveRel.Model.SecondPageFloor>(),
                    new List<BraveRel.Model.SecondPageFloorDraft> { new BraveRel.Model.SecondPageFloorDraft { Id = floorId, ActivityId = activityId } }));

                Assert.Equal(0, Convert.ToInt32(dal.GetSingle("SELECT COUNT(1) FROM SecondPageActivity WHERE Id=@A", new SqlParameter("@A", activityId))));
                Assert.Equal(0, Convert.ToInt32(dal.GetSingle("SELECT COUNT(1) FROM SecondPageFloorDraft WHERE ActivityId=@A", new SqlParameter("@A", activityId))));
            }
            finally
            {
                // Draft floors are removed before their activity.
                dal.ExecuteSql("DELETE FROM SecondPageFloorDraft WHERE ManufacturersId=@M", new SqlParameter("@M", _manu));
                dal.ExecuteSql("DELETE FROM SecondPageActivity WHERE ManufacturersId=@M", new SqlParameter("@M", _manu));
            }
        }

        // ---- Stock transfers (StockTransfer, StockTransferDal): rows of their own (ManufacturersId = _manu) ----

        BraveRel.Model.StockTransfer Transfer(long id, Guid outRoom, Guid inRoom)
        {
            // A new transfer from outRoom to inRoom: state 0, no InStockNo yet, and its numbers
            // derived from id (id 7100005 gives StockTransferNo "T7100005", OutStockNo
            // "O7100005").
            return new BraveRel.Model.StockTransfer
            {
                Id = id, ManufacturersId = _manu, CustomerId = _manu, StockTransferNo = "T" + id,
                OutStockNo = "O" + id, InStockNo = "", OutStockRoomId = outRoom, InStockRoomId = inRoom,
                OutDateTime = DateTime.Now, Creater = "test", Operator = "test", Description = "", CreateTime = DateTime.Now,
                State = 0, Verifier = "", VerifierDateTime = DateTime.Now
            };
        }

        /// <summary>
        /// Detail rows are deleted first because they are found through subqueries on their StockIn
        /// and StockOut bills, which must still exist; transfer details are deleted by transfer id
        /// rather than by ManufacturersId.
        /// </summary>
        void RemoveTransferRows(long id)
        {
            var dal = new BaseDal(TestEnv.DbName);
            var m = new SqlParameter("@M", _manu);
            dal.ExecuteSql("DELETE FROM StockInDetail WHERE BillId IN (SELECT Id FROM StockIn WHERE ManufacturersId=@M)", m);
            dal.ExecuteSql("DELETE FROM StockOutDetail WHERE BillId IN (SELECT Id FROM StockOut WHERE ManufacturersId=@M)", new SqlParameter("@M", _manu));
            foreach (string table in new[] { "StockIn", "StockOut", "StockRecord", "Stock", "StockTransfer" })
                dal.ExecuteSql("DELETE FROM " + table + " WHERE ManufacturersId=@M", new SqlParameter("@M", _manu));
            dal.ExecuteSql("DELETE FROM StockTransferDetail WHERE StockTransferId=@Id", new SqlParameter("@Id", id));
        }

        [Fact]
        public void AStockTransfersOutAndInStockNumbersAreUpdatedAndLoaded()
        {
            var dal = new BraveRel.DAL.StockTransfer(TestEnv.DbName);
            // Next(99999) keeps the id in 7100000 to 7199998, a range apart from the other
            // transfer test's ids.
            long id = 7100000 + new Random().Next(99999);
            var transfer = Transfer(id, Guid.NewGuid(), Guid.NewGuid());
            try
            {
                Assert.True(dal.Add(transfer));
                transfer.OutStockNo = "O2-" + id;
                transfer.InStockNo = "I2-" + id;
                // Both stock numbers are changed and must be written by Update, then read back by
                // GetModel.
                Assert.True(dal.Update(transfer));

                var loaded = dal.GetModel(id);
                Assert.Equal("O2-" + id, loaded.OutStockNo);
                Assert.Equal("I2-" + id, loaded.InStockNo);
            }
            finally { RemoveTransferRows(id); }
        }

        [Fact]
        public void ReversingAStockTransfersAuditTakesBackTheStockItAddedToTheTargetRoom()
        {
            // the transfer's detail and bill DALs read the signed-in account's database
            var context = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("test", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            HttpContext.Current = context;
            context.Session["accountItem"] = new LoginData { DBName = TestEnv.DbName };

            var dal = new StockTransferDal(TestEnv.DbName);
            long id = 7200000 + new Random().Next(99999);
            long product = 7300000 + new Random().Next(99999);
            Guid roomA = Guid.NewGuid(), roomB = Guid.NewGuid();
            // Reads one quantity column of the product's Stock row in a room; when there is no
            // such row GetSingle yields null and Convert.ToDecimal turns that into 0.
            Func<Guid, string, decimal> qty = (room, column) => Convert.ToDecimal(dal.GetSingle(
                "SELECT ISNULL(" + column + ",0) FROM Stock WHERE ManufacturersId=@M AND RoomId=@R AND ProductId=@P",
                new SqlParameter("@M", _manu), new SqlParameter("@R", room), new SqlParameter("@P", product)));
            try
            {
                // Room A starts with 10 units of the product and room B has no Stock row.
                dal.ExecuteSql("INSERT INTO Stock (Id, ManufacturersId, CustomerId, RoomId, ProductId, FactQty, InTransitQty) VALUES (@Id, @M, @M, @R, @P, 10, 0)",
                    new SqlParameter("@Id", Guid.NewGuid()), new SqlParameter("@M", _manu), new SqlParameter("@R", roomA), new SqlParameter("@P", product));
                var details = new List<BraveRel.Model.StockTransferDetail>
                {
                    new BraveRel.Model.StockTransferDetail { Id = Guid.NewGuid(), StockTransferId = id, ProductId = product, Qty = 3, Description = "" }
                };
                // A return of 1 means the transfer and its one detail line of 3 units were saved.
                Assert.Equal(1, dal.SaveAddStockTransfer(Transfer(id, roomA, roomB), details));
                // Auditing the transfer moves the 3 units: room B then holds FactQty 3 and nothing
                // in transit.
                Assert.Equal(1, dal.StockTransferCheck(new BraveRel.Model.StockTransfer { Id = id, InStockNo = "I" + id, Verifier = "test", VerifierDateTime = DateTime.Now }));
                Assert.Equal(3m, qty(roomB, "FactQty"));
                Assert.Equal(0m, qty(roomB, "InTransitQty"));

                // Reversing the audit returns 1 on success.
                Assert.Equal(1, dal.StockTransferCheckCancel(id, "test"));

                // Room A keeps its 7 units (10 - 3); the 3 units leave room B's FactQty (3 to 0)
                // and go back to in transit there (0 to 3), rather than returning to room A.
                Assert.Equal(7m, qty(roomA, "FactQty"));
                Assert.Equal(0m, qty(roomB, "FactQty"));
                Assert.Equal(3m, qty(roomB, "InTransitQty"));
            }
            finally { RemoveTransferRows(id); }
        }
    }
}
