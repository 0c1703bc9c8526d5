using System;
using System.Data.SqlClient;
using System.Globalization;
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
        static long NewId()
        {
            return 880000000 + new Random().Next(99999999);
        }

        [Fact]
        public void APurchaseOrderWithUnsetDatesIsSavedWithoutThem()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            var dal = new BraveRel.DAL.PurchaseOrders(TestEnv.DbName);
            long id = NewId();
            try
            {
                Assert.True(dal.Add(new BraveRel.Model.PurchaseOrders { Id = id, ManufacturersId = Guid.NewGuid(), PONo = "PO" + id, Release = true }));
                Assert.True(dal.Exists(string.Format("Id={0} AND DeliveryDate IS NULL AND PODate IS NULL", id)));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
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
            var bll = new BraveRel.BLL.AdvertisementData(TestEnv.DbName);
            var dal = new BraveRel.DAL.AdvertisementData(TestEnv.DbName);
            var ad = new BraveRel.Model.AdvertisementData { Id = NewId(), ManufacturersId = Guid.NewGuid(), Title = "first", CreateTime = DateTime.Now };
            try
            {
                using (var conn = new SqlConnection(dal.ConnectionString))
                {
                    conn.Open();
                    using (SqlTransaction tran = conn.BeginTransaction())
                    {
                        Assert.True(bll.Save(ad, tran));
                        ad.Title = "second";
                        Assert.True(bll.Save(ad, tran));
                        tran.Commit();
                    }
                }
                Assert.Equal(1, Convert.ToInt32(dal.GetSingle("SELECT COUNT(1) FROM AdvertisementData WHERE Id=@Id", new SqlParameter("@Id", ad.Id))));
                Assert.Equal("second", dal.GetModel(ad.Id).Title);
            }
            finally { dal.Delete(ad.Id); }
        }
    }
}
