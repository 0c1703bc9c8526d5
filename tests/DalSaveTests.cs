/*
 * Tests that write rows through the BraveRel.DAL and BraveRel.BLL classes into the TestEnv.DbName
 * database and read them back with Exists, GetModel, GetSingle or Query to check what was stored.
 * Each test makes its own keys, acts inside try, and removes its rows in finally, so a failed
 * assertion still cleans up. Where a test cannot know a key in advance (identity ids of floors and
 * custom specs), it deletes by a fresh Guid owner column instead. The cases cover NULL dates,
 * updates of notes and flags, a save repeated in one transaction, a failing floor save, a bulk
 * product save, cart cleanup by custom spec and a long mobile number.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Threading;
using BraveRel.DAL;
using Xunit;

namespace BraveRel.Tests
{
    /// <summary>
    /// Data-access classes of BraveRel.DAL save and update rows as given, run against the SQL Server stand-in
    /// with the seed manufacturer database (TestEnv.DbName). Each test works on rows of its own and removes them again.
    /// </summary>
    public class DalSaveTests
    {
        /// <summary>
        /// Random.Next(99999999) gives 0 to 99999998, so ids fall between 880000000 and 979999998;
        /// that range also fits in an int.
        /// </summary>
        static long NewId()
        {
            return 880000000 + new Random().Next(99999999);
        }

        [Fact]
        public void APurchaseOrderWithUnsetDatesIsSavedWithoutThem()
        {
            // The caller's culture is kept here and put back in finally, so the invariant culture
            // set for the save does not leak into later tests on the thread.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            var dal = new BraveRel.DAL.PurchaseOrders(TestEnv.DbName);
            long id = NewId();
            try
            {
                // DeliveryDate and PODate are left unset on the model; Add must still succeed and
                // write them as NULL.
                Assert.True(dal.Add(new BraveRel.Model.PurchaseOrders { Id = id, ManufacturersId = Guid.NewGuid(), PONo = "PO" + id, Release = true }));
                // This Exists overload takes a where clause; the NULL checks fail if an unset date
                // was written as a value.
                Assert.True(dal.Exists(string.Format("Id={0} AND DeliveryDate IS NULL AND PODate IS NULL", id)));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                // Runs after the culture is restored and whether or not Add succeeded; deleting an
                // id that was never saved is expected to be harmless.
                dal.Delete(id);
            }
        }

        [Fact]
        public void AReturnPurchaseOrderWithUnsetDatesIsSavedWithoutThem()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            var dal = new BraveRel.DAL.ReturnPurchaseOrders(TestEnv.DbName);
            long id = NewId();
            try
            {
                // ReturnDate is left unset; the same NULL rule as for purchase orders is checked.
                Assert.True(dal.Add(new BraveRel.Model.ReturnPurchaseOrders { Id = id, ManufacturersId = Guid.NewGuid(), ReturnNo = "RP" + id, Release = true }));
                Assert.True(dal.Exists(string.Format("Id={0} AND ReturnDate IS NULL", id)));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                dal.Delete(id);
            }
        }

        [Fact]
        public void UpdatingAReturnBillLogKeepsItsWholeNote()
        {
            var dal = new BraveRel.DAL.ReturnBillOperateLog(TestEnv.DbName);
            var log = new BraveRel.Model.ReturnBillOperateLog
            {
                Id = Guid.NewGuid(),
                ReturnBillId = NewId(),
                OperateId = Guid.NewGuid(),
                OperateName = "tester",
                OperateDate = DateTime.Now,
                Category = 1,
                LogNote = "created",
                DataState = 1
            };
            try
            {
                Assert.True(dal.Add(log));
                // The new note is 86 characters long (6 + 80), far longer than "created", so a
                // cut-off on update shows up as a mismatch on read-back.
                log.LogNote = "修改退货单：" + new string('x', 80);
                Assert.True(dal.Update(log));
                Assert.Equal(log.LogNote, dal.GetModel(log.Id).LogNote);
            }
            finally { dal.Delete(log.Id); }
        }

        [Fact]
        public void UpdatingALevelPriceRowSavesItsChangedReleaseFlag()
        {
            var dal = new BraveRel.DAL.Product_level_mid(TestEnv.DbName);
            var row = new BraveRel.Model.Product_level_mid
            {
                Id = NewId(),
                ManufacturersId = Guid.NewGuid(),
                ProductId = NewId(),
                LevelId = 1,
                IsOrder = true,
                OrderPrice = 9.5m,
                Release = false
            };
            try
            {
                // The row starts with Release false and price 9.5; the update changes both, and
                // Exists only matches if both new values were written.
                Assert.True(dal.Add(row));
                row.Release = true;
                row.OrderPrice = 8.5m;
                Assert.True(dal.Update(row));
                Assert.True(dal.Exists(string.Format("Id={0} AND Release=1 AND OrderPrice=8.5", row.Id)));
            }
            finally { dal.Delete(row.Id); }
        }

        [Fact]
        public void SavingANewRowTwiceInOneTransactionUpdatesItTheSecondTime()
        {
            // The BLL does the saving; the DAL of the same table is only used to read back and
            // delete.
            var bll = new BraveRel.BLL.AdvertisementData(TestEnv.DbName);
            var dal = new BraveRel.DAL.AdvertisementData(TestEnv.DbName);
            var ad = new BraveRel.Model.AdvertisementData { Id = NewId(), ManufacturersId = Guid.NewGuid(), Title = "first", CreateTime = DateTime.Now };
            try
            {
                // The connection uses the DAL's own connection string, so both saves run inside
                // one transaction on the test database.
                using (var conn = new SqlConnection(dal.ConnectionString))
                {
                    conn.Open();
                    using (SqlTransaction tran = conn.BeginTransaction())
                    {
                        Assert.True(bll.Save(ad, tran));
                        ad.Title = "second";
                        // The same Id is saved a second time inside the transaction; Save has to
                        // see the uncommitted row and update it instead of inserting again.
                        Assert.True(bll.Save(ad, tran));
                        // Without Commit, disposing the transaction rolls both saves back and the
                        // checks below find nothing.
                        tran.Commit();
                    }
                }
                // A count of exactly 1 shows the second Save did not insert a duplicate; the title
                // check shows it updated.
                Assert.Equal(1, Convert.ToInt32(dal.GetSingle("SELECT COUNT(1) FROM AdvertisementData WHERE Id=@Id", new SqlParameter("@Id", ad.Id))));
                Assert.Equal("second", dal.GetModel(ad.Id).Title);
            }
            finally { dal.Delete(ad.Id); }
        }

        [Fact]
        public void AFloorSaveThatFailsKeepsTheFloorItWouldHaveRemoved()
        {
            var dal = new AIOFloorDal(TestEnv.DbName);
            Guid mid = Guid.NewGuid();
            try
            {
                Assert.True(dal.Add(new BraveRel.Model.AIOFloor { ManufacturersId = mid, Name = "kept", Type = 1, CreateTime = DateTime.Now }));
                Assert.True(dal.Add(new BraveRel.Model.AIOFloor { ManufacturersId = mid, Name = "removed", Type = 1, CreateTime = DateTime.Now }));
                // Ordering by Id makes the first row the earlier insert, "kept", and the second
                // "removed".
                var ids = dal.Query("SELECT Id FROM AIOFloor WHERE ManufacturersId=@M ORDER BY Id", new SqlParameter("@M", mid)).Tables[0];
                long kept = Convert.ToInt64(ids.Rows[0]["Id"]), removed = Convert.ToInt64(ids.Rows[1]["Id"]);
                // Only the kept floor is passed to InsertOrUpdate, with one detail, so a completed
                // save would drop the other floor.
                var floor = new BraveRel.Model.AIOFloor { Id = kept, ManufacturersId = mid, Name = "kept", Type = 1 };
                floor.FloorDetailList = new List<BraveRel.Model.AIOFloorDetail> { new BraveRel.Model.AIOFloorDetail { Id = NewId(), ImgName = "gone.jpg" } };
                var bg = new BraveRel.Model.AIOPageBackGround { ManufacturersId = mid, ImgName = "bg.jpg" };

                // InsertOrUpdate is expected to report failure for this input; the floor left out
                // of the list must then still exist, showing its removal was not kept.
                Assert.False(dal.InsertOrUpdate(mid, new List<BraveRel.Model.AIOPageBackGround> { bg }, new List<BraveRel.Model.AIOFloor> { floor }).Result);
                Assert.True(dal.Exists(removed));
            }
            finally
            {
                // Floor and background ids come from the database, so cleanup goes by the test's
                // own ManufacturersId.
                dal.ExecuteSql("DELETE FROM AIOFloor WHERE ManufacturersId=@M", new SqlParameter("@M", mid));
                dal.ExecuteSql("DELETE FROM AIOPageBackGround WHERE ManufacturersId=@M", new SqlParameter("@M", mid));
            }
        }

        [Fact]
        public void ABulkProductSaveAddsItsSpecNamesValuesAndCustomerPrices()
        {
            var dal = new ProductDataDal(TestEnv.DbName);
            long id = NewId(), nameId = NewId(), valueId = NewId(), priceId = NewId();
            // AffiliationId "spu" + id is what ties the spec name and spec value rows below to
            // this product.
            var product = new BraveRel.Model.ProductData { Id = id, ManufacturersId = Guid.NewGuid(), AffiliationId = "spu" + id, Name = "导入商品" + id, Release = true, CreateTime = DateTime.Now, AuditTime = DateTime.Now, SupplyPutawayDownTime = DateTime.Now };
            try
            {
                // Empty lists are passed for spec data, custom items and attachments, so only the
                // product, spec name, spec value and customer price rows are written.
                Assert.True(new BraveRel.BLL.ProductDataBll(TestEnv.DbName).Save(
                    new List<BraveRel.Model.ProductData> { product },
                    new List<BraveRel.Model.ProductSpecName> { new BraveRel.Model.ProductSpecName { Id = nameId, AffiliationId = product.AffiliationId, Name = "颜色", Release = true } },
                    new List<BraveRel.Model.ProductSpecValue> { new BraveRel.Model.ProductSpecValue { Id = valueId, AffiliationId = product.AffiliationId, Value = "红", Release = true } },
                    new List<BraveRel.Model.ProductSpecData>(),
                    new List<BraveRel.Model.ProductCustomItemData>(),
                    new List<BraveRel.Model.Product_customer_mid> { new BraveRel.Model.Product_customer_mid { Id = priceId, ManufacturersId = product.ManufacturersId, ProductId = id, CustomerId = Guid.NewGuid(), IsOrder = true, OrderPrice = 9.5m, Release = true } },
                    new List<BraveRel.Model.AttachmentDataTemp>()).Result);
                Assert.True(dal.Exists("SELECT COUNT(1) FROM ProductSpecName WHERE Id=@Id", new SqlParameter("@Id", nameId)));
                Assert.True(dal.Exists("SELECT COUNT(1) FROM ProductSpecValue WHERE Id=@Id", new SqlParameter("@Id", valueId)));
                Assert.True(dal.Exists("SELECT COUNT(1) FROM Product_customer_mid WHERE Id=@Id AND ProductId=@P", new SqlParameter("@Id", priceId), new SqlParameter("@P", id)));
            }
            finally
            {
                // Each saved table is cleaned by the id the test chose, since Delete(id) covers
                // only the product row.
                dal.Delete(id);
                dal.ExecuteSql("DELETE FROM ProductSpecName WHERE Id=@Id", new SqlParameter("@Id", nameId));
                dal.ExecuteSql("DELETE FROM ProductSpecValue WHERE Id=@Id", new SqlParameter("@Id", valueId));
                dal.ExecuteSql("DELETE FROM Product_customer_mid WHERE Id=@Id", new SqlParameter("@Id", priceId));
            }
        }

        [Fact]
        public void DeletingACustomSpecValueDeletesOnlyTheCartRowsHoldingIt()
        {
            var dal = new BraveRel.DAL.ShoppingCartData(TestEnv.DbName);
            Guid owner = Guid.NewGuid();
            long nameId = NewId();
            try
            {
                // The owner Guid is used as both manufacturer and customer, so every row of this
                // test can be found and removed by it.
                Assert.True(new BraveRel.DAL.ProductSpecCustomData(TestEnv.DbName).Add(new BraveRel.Model.ProductSpecCustomData { Value = "700mm", ManufacturersId = owner, CustomerId = owner, Release = true }));
                long spec = Convert.ToInt64(dal.GetSingle("SELECT Id FROM ProductSpecCustomData WHERE ManufacturersId=@M", new SqlParameter("@M", owner)));
                // other is held plus a trailing "5": for spec 12 the texts are "n:12" and "n:125",
                // so a plain text match on held would also catch other.
                string held = nameId + ":" + spec, other = nameId + ":" + spec + "5";
                Assert.True(dal.Add(new BraveRel.Model.ShoppingCartData { CustomerId = owner, ProductId = NewId(), Count = 1, CreateTime = DateTime.Now, CustomSpecs = held }));
                Assert.True(dal.Add(new BraveRel.Model.ShoppingCartData { CustomerId = owner, ProductId = NewId(), Count = 1, CreateTime = DateTime.Now, CustomSpecs = other }));

                Assert.True(new BraveRel.BLL.ProductSpecCustomCategoryBll(TestEnv.DbName).DeleteSpecData(spec));
                var left = dal.Query("SELECT CustomSpecs FROM ShoppingCartData WHERE CustomerId=@C", new SqlParameter("@C", owner)).Tables[0];
                // Only the cart row whose custom spec is exactly held may be gone; other must
                // remain as the single row left.
                Assert.Equal(new[] { other }, left.Rows.Cast<System.Data.DataRow>().Select(r => r["CustomSpecs"].ToString()).ToArray());
            }
            finally
            {
                dal.ExecuteSql("DELETE FROM ShoppingCartData WHERE CustomerId=@C", new SqlParameter("@C", owner));
                dal.ExecuteSql("DELETE FROM ProductSpecCustomData WHERE ManufacturersId=@M", new SqlParameter("@M", owner));
            }
        }

        [Fact]
        public void AJoinApplicantsElevenDigitMobileIsStoredWhole()
        {
            var dal = new BraveRel.DAL.ParticipateInfo(TestEnv.DbName);
            Guid id = Guid.NewGuid();
            try
            {
                // 13800138000 is above the Int32 maximum of 2147483647, so the value only
                // round-trips if it is stored as a 64-bit number.
                Assert.True(dal.Add(new BraveRel.Model.ParticipateInfo { Id = id, Mobile = 13800138000, CompanyName = "Demo", CreateTime = DateTime.Now }));
                Assert.Equal(13800138000, dal.GetModel(id).Mobile);
            }
            finally
            {
                dal.Delete(id);
            }
        }
    }
}
