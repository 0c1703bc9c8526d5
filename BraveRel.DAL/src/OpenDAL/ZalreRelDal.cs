/*
 * Validates and saves three kinds of data sent in for one manufacturer: product SKUs with their
 * unit and spec rows, customer-specific prices, and warehouse stock quantities. The SKU and stock
 * methods check all input first against existing rows fetched through the DAL classes. They join
 * every problem into one message separated by "；" and return a failed ReturnData before any write.
 * Their writes then run on one SqlConnection inside one SqlTransaction, which is committed only if
 * every step reports success. Prices take another path: a bulk copy into a staging table tagged
 * with a per-call id, then a stored procedure, then a delete of the tagged rows. The DAL fields
 * are assigned inside the methods that use them, and detailed write errors are logged through
 * ExceptionHandler while the caller sees only a generic failure message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveRel.Model;
using BraveRel.Comm;
using BraveRel.Model.OpenModel.ZalreRel;
using System.Data;
using System.Data.SqlClient;


namespace BraveRel.DAL.OpenDAL
{
    /// <summary>
    /// Keeps only the database name plus DAL fields that each method overwrites at its start, so
    /// calls on one instance share those fields.
    /// </summary>
    public class ZalreRelDal
    {
        /// <summary>
        /// Handed to every DAL constructor in this class. The connections themselves come from each
        /// DAL's ConnectionString.
        /// </summary>
        string _dbName;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbName"></param>
        public ZalreRelDal(string dbName)
        {
            _dbName = dbName;
        }

        /// <summary>
        /// Used by both the SKU method and the price method, and recreated at the start of each.
        /// </summary>
        ProductDataDal productDal;
        ProductSpecDataDal proSpecDal;
        /// <summary>
        /// ProductSpecName here is the DAL type; the model of the same name is always written as
        /// BraveRel.Model.ProductSpecName to keep the two apart.
        /// </summary>
        ProductSpecName proSpecNameDal;
        ProductSpecValueDal proSpecValueDal;

        /// <summary>
        /// 商品信息新增或更新（SKU）
        /// </summary>
        /// <param name="manuId">制造商Id</param>
        /// <param name="proinfo">商品信息</param>
        /// <returns>操作结果</returns>
        public ReturnData LZProductInserOrUpdate(Guid manuId, LZProductInfo proinfo)
        {
            // The SKU is matched by ProductCode for an update. Spec names and values are shared by
            // every SKU with the same ModelNum through a common AffiliationId. All writes for one
            // call succeed or roll back together.
            productDal = new ProductDataDal(_dbName);
            // Result starts true, and every later write step checks it, so once a step fails the
            // remaining writes are skipped.
            ReturnData rd = new ReturnData() { Result = true };
            Model.ProductData proData = null;
            IList<BraveRel.Model.UnitData> listUnitData = null;

            Model.ProductCategoryData productCategoryData = null;
            Model.ProductLabelData productLabelData = null;
            Model.BrandData brandData = null;

            ProductUnitInfo unitInfo1 = null;
            ProductUnitInfo unitInfo2 = null;
            ProductUnitInfo unitInfo3 = null;

            // Returns at once because every check below reads members of proinfo.
            if (proinfo == null)
            {
                rd.Result = false;
                rd.Message = "商品信息不能为空";
                return rd;
            }

            #region 数据校验 校验必填项

            // Collects all validation messages. The ternary adds "；" only before the second and
            // later messages, so a missing name and a missing model give two messages joined by
            // one separator.
            string valiStr = "";

            //必填项
            if (string.IsNullOrEmpty(proinfo.Name)) { valiStr += (string.IsNullOrEmpty(valiStr) ? "" : "；") + "商品名称不能为空"; }
            // These checks only record messages and do not return, so later lookups still run with
            // possibly empty fields.
            if (string.IsNullOrEmpty(proinfo.ModelNum)) { valiStr += (string.IsNullOrEmpty(valiStr) ? "" : "；") + "型号不能为空"; }
            if (string.IsNullOrEmpty(proinfo.CategoryName)) { valiStr += (string.IsNullOrEmpty(valiStr) ? "" : "；") + "商品类别不能为空"; }
            if (proinfo.MarketPrice <= 0.00M) { valiStr += (string.IsNullOrEmpty(valiStr) ? "" : "；") + "市场价必须大于零"; }
            // Passes only if at least one unit has a non-empty UnitName; a list whose entries all
            // have blank names fails like an empty list.
            if (proinfo.UnitList == null || proinfo.UnitList.Count <= 0 || proinfo.UnitList.Where(u => !string.IsNullOrEmpty(u.UnitName)).Count() <= 0) { valiStr += (string.IsNullOrEmpty(valiStr) ? "" : "；") + "商品单位不能为空"; }

            //校验商品类别
            if (!string.IsNullOrEmpty(proinfo.CategoryName))
            {
                ProductCategoryDataDal proCateDal = new ProductCategoryDataDal(_dbName);
                // The NOT EXISTS clause keeps only categories that no other category of this
                // manufacturer names as Parent, so a category with children is rejected. Single
                // quotes in the name are doubled before being formatted into the filter text.
                IList<Model.ProductCategoryData> listProCate = DataTableHelper.DataTableToList<Model.ProductCategoryData>(proCateDal.GetList(string.Format("ManufacturersId='{0}' and name='{1}' and not Exists(select Id from ProductCategoryData AAD where ManufacturersId='{0}' and AAD.Parent = ProductCategoryData.Id) ", manuId, proinfo.CategoryName.Replace("'", "''"))));
                // The first matching category is used; this object later supplies CategoryId and
                // MultipleCategoryId.
                productCategoryData = listProCate != null && listProCate.Count > 0 ? listProCate[0] : null;
                if (productCategoryData == null) { valiStr += (string.IsNullOrEmpty(valiStr) ? "" : "；") + proinfo.CategoryName + "商品类别不存在或不能设置该类别"; }
            }

            // The unit rules need both the manufacturer's unit list and the input units, so they
            // run only when input units exist.
            if (proinfo.UnitList != null && proinfo.UnitList.Count > 0)
            {

                //参数校验

                //主商品单位（必填） 副商品单位（可为空）
                //（1）系统是否存在相同单位名称的单位信息；
                //（3）具体的订货单位是必填的；
                //（4）副单位设置，不可为负数；
                //（5）至少配置单位1；
                listUnitData = DataTableHelper.DataTableToList<BraveRel.Model.UnitData>(new UnitDataDal(_dbName).GetList(string.Format("CustomerId='{0}'", manuId)));
                // A null result becomes an empty list so the Where calls below still work; every
                // named unit then counts as missing.
                listUnitData = listUnitData == null ? new List<BraveRel.Model.UnitData>() : listUnitData;

                string unitNames = "";
                foreach (ProductUnitInfo unit in proinfo.UnitList)
                {
                    // Names are compared case-insensitively by lowering both sides. Units with
                    // blank names are skipped, and all missing names are reported in one message
                    // joined by "、".
                    if (!string.IsNullOrEmpty(unit.UnitName)
                        && listUnitData.Where(u => u.Name.ToLower() == unit.UnitName.ToLower()).Count() <= 0)
                    {
                        unitNames += (string.IsNullOrEmpty(unitNames) ? "" : "、") + unit.UnitName;
                    }
                }

                if (!string.IsNullOrEmpty(unitNames))
                {
                    valiStr += (string.IsNullOrEmpty(valiStr) ? "" : "；") + "商品单位【" + unitNames + "】不存在";
                }

                //最小计量单位  目前需求确定是unitType1   UnitType
                unitInfo1 = proinfo.UnitList.Where(u => u.UnitType == 1).FirstOrDefault();
                // Each slot takes the first unit of its UnitType (1, 2 or 3), so later duplicates
                // of a type are ignored. An entry with a blank name counts as absent.
                unitInfo1 = unitInfo1 == null || string.IsNullOrEmpty(unitInfo1.UnitName) ? null : unitInfo1;
                //副单位1
                unitInfo2 = proinfo.UnitList.Where(u => u.UnitType == 2).FirstOrDefault();
                unitInfo2 = unitInfo2 == null || string.IsNullOrEmpty(unitInfo2.UnitName) ? null : unitInfo2;
                //副单位2
                unitInfo3 = proinfo.UnitList.Where(u => u.UnitType == 3).FirstOrDefault();
                unitInfo3 = unitInfo3 == null || string.IsNullOrEmpty(unitInfo3.UnitName) ? null : unitInfo3;

                // Slot 1 is required; the SKU write later reads unitInfo1 without a null check and
                // relies on this rule.
                if (unitInfo1 == null)
                {
                    valiStr += (string.IsNullOrEmpty(valiStr) ? "" : "；") + "必须指定最小单位";
                }

                // Slot 3 cannot be set without slot 2, so the slots fill in order.
                if (unitInfo3 != null && unitInfo2 == null)
                {
                    valiStr += (string.IsNullOrEmpty(valiStr) ? "" : "；") + "请添加副单位2";
                }

                // Any present second or third unit needs a positive Conversion value.
                if (unitInfo2 != null && unitInfo2.Conversion <= 0)
                {
                    valiStr += (string.IsNullOrEmpty(valiStr) ? "" : "；") + "副单位2请设置换算比例";
                }

                // Example: slot 2 with Conversion 6 and slot 3 with 24 passes, but slot 3 with 6
                // fails. The else-if keeps a non-positive slot-3 value from producing both
                // messages.
                if (unitInfo3 != null)
                {
                    if (unitInfo3.Conversion <= 0)
                    {
                        valiStr += (string.IsNullOrEmpty(valiStr) ? "" : "；") + "副单位3请设置换算比例";
                    }
                    else if (unitInfo2 != null && unitInfo3.Conversion <= unitInfo2.Conversion)
                    {
                        valiStr += (string.IsNullOrEmpty(valiStr) ? "" : "；") + "副单位3换算比例必须大于副单位2换算比例";
                    }
                }

                //至少把一个单位设为可订货
                bool hasOrderableUnit = false;
                // At least one present unit must have IsUnit set. Absent slots are not counted.
                if (unitInfo1 != null && unitInfo1.IsUnit) { hasOrderableUnit = true; }
                if (unitInfo2 != null && unitInfo2.IsUnit) { hasOrderableUnit = true; }
                if (unitInfo3 != null && unitInfo3.IsUnit) { hasOrderableUnit = true; }
                if (!hasOrderableUnit)
                {
                    valiStr += (string.IsNullOrEmpty(valiStr) ? "" : "；") + "请设置可订货单位";
                }
            }

            //标签
            //品牌

            //校验标签
            if (!string.IsNullOrEmpty(proinfo.LabelName))
            {
                // Label and brand are optional. When a name is given, it must match exactly
                // one-or-more rows for this customer, and the first row by Id is used; a row with
                // Id <= 0 is treated as not found.
                ProductLabelDataDal proLabelDal = new ProductLabelDataDal(_dbName);
                productLabelData = DataTableHelper.DataTableToList<Model.ProductLabelData>(proLabelDal.GetList(1, "*", string.Format("CustomerId='{0}' and Name='{1}'", manuId, proinfo.LabelName.Replace("'", "''")), "Id")).FirstOrDefault();
                productLabelData = productLabelData == null || productLabelData.Id <= 0 ? null : productLabelData;
                if (productLabelData == null) { valiStr += (string.IsNullOrEmpty(valiStr) ? "" : "；") + "标签名称不存在"; }
            }

            //校验品牌
            if (!string.IsNullOrEmpty(proinfo.BrandName))
            {
                // Same rule as the label lookup: an optional name that must exist when supplied,
                // with Id <= 0 treated as missing.
                BrandDataDal brDal = new BrandDataDal(_dbName);
                brandData = DataTableHelper.DataTableToList<Model.BrandData>(brDal.GetList(1, "*", string.Format("CustomerId='{0}' and Name='{1}'", manuId, proinfo.BrandName.Replace("'", "''")), "Id")).FirstOrDefault();
                brandData = brandData == null || brandData.Id <= 0 ? null : brandData;
                if (brandData == null) { valiStr += (string.IsNullOrEmpty(valiStr) ? "" : "；") + "品牌名称不存在"; }
            }

            // Looks for any product of this customer with the same ModelNum, whose AffiliationId
            // the new SKU will join. The ?? guards Replace because validation has not returned
            // yet, so ModelNum may still be null here.
            proData = DataTableHelper.DataTableToList<Model.ProductData>(productDal.GetList(1, "*", string.Format(" CustomerId='{0}' and ModelNum='{1}'", manuId, (proinfo.ModelNum ?? "").Replace("'", "''")), "Id")).FirstOrDefault();
            proData = proData == null || proData.Id <= 0 ? null : proData;

            #region 规格

            if (proinfo.SpecList != null && proinfo.SpecList.Count > 0)
            {
                // Counts spec entries per non-empty SpecName with exact string equality. Example:
                // Color=Red and Color=Blue give Color a count of 2, so it is reported as repeated.
                var gpspecCoun = from spec in proinfo.SpecList
                                 where !string.IsNullOrEmpty(spec.SpecName)
                                 group spec by spec.SpecName into gpspec
                                 select new { SpecName = gpspec.Key, Count = gpspec.Count() };
                string specNames = "";
                foreach (var v in gpspecCoun)
                {
                    if (v.Count > 1)
                    {
                        specNames += (string.IsNullOrEmpty(specNames) ? "" : "、") + v.SpecName;
                    }
                }
                if (!string.IsNullOrEmpty(specNames))
                {
                    valiStr += (string.IsNullOrEmpty(valiStr) ? "" : "；") + "规格【" + specNames + "】重复";
                }
            }
            else if (proData != null)
            {
                // The spec list may be empty only when no product with this ModelNum exists yet.
                valiStr += (string.IsNullOrEmpty(valiStr) ? "" : "；") + "规格信息不能为空";
            }

            #endregion

            // All collected messages are returned together, and nothing has been written at this
            // point.
            if (!string.IsNullOrEmpty(valiStr))
            {
                rd.Result = false;
                rd.Message = valiStr;
                return rd;
            }

            #endregion

            string errstr = "";

            // The spec DALs are created only after validation passes, because only the write phase
            // uses them.
            proSpecDal = new ProductSpecDataDal(_dbName);
            proSpecNameDal = new ProductSpecName(_dbName);
            proSpecValueDal = new ProductSpecValueDal(_dbName);

            Model.ProductData product;
            #region 组装商品（SKU）数据
            bool isIns = true;
            // Reuses the group id of the product with the same ModelNum; otherwise
            // GetRandomId.GuidTo16String supplies a new group id. Example: a second SKU with an
            // existing ModelNum shares that product's spec names and values.
            string affiliationId = proData != null ? proData.AffiliationId : GetRandomId.GuidTo16String();
            // Matches the SKU itself by ProductCode within the customer. A null code is searched
            // as an empty string.
            Model.ProductData proInfo = DataTableHelper.DataTableToList<Model.ProductData>(productDal.GetList(1, "*", string.Format(" CustomerId='{0}' and ProductCode='{1}'", manuId, (proinfo.ProductCode ?? "").Replace("'", "''")), "Id")).FirstOrDefault();
            proInfo = proInfo == null || proInfo.Id <= 0 ? null : proInfo;
            product = proInfo;
            // With no ProductCode match, isIns becomes false and a new row is built with a fresh
            // Id, manuId as both ManufacturersId and CustomerId, and AuditTime set to
            // TimeHelper.SqlMinTime. With a match, isIns stays true and the fetched row is edited
            // and later passed to Update.
            if (proInfo == null)
            {
                isIns = false;
                product = new Model.ProductData()
                {
                    Id = GetRandomId.CreateModelId(),
                    ManufacturersId = manuId,
                    AffiliationId = affiliationId,
                    CustomerId = manuId,
                    CreateTime = DateTime.Now,
                    AuditTime = TimeHelper.SqlMinTime,
                    Release = true
                };
            }
            // These fields are overwritten on both paths. On an update, fields not assigned below
            // keep their stored values.
            product.ProductCode = proinfo.ProductCode;
            product.Name = proinfo.Name;
            product.ModelNum = proinfo.ModelNum;
            // productCategoryData cannot be null here, because an empty or unmatched CategoryName
            // already failed validation.
            product.CategoryId = productCategoryData.Id;
            product.MultipleCategoryId = productCategoryData.IdStr;
            // FirstOrDefault finds a row because validation confirmed each non-blank unit name
            // with the same case-insensitive comparison.
            product.UnitId = listUnitData.Where(u => u.Name.ToLower() == unitInfo1.UnitName.ToLower()).FirstOrDefault().Id;
            product.IsUnit = unitInfo1.IsUnit;


            // When the second slot is absent, its Id, conversion and flag are reset to 0/false, so
            // an update also clears a previously stored unit.
            if (unitInfo2 != null && !string.IsNullOrEmpty(unitInfo2.UnitName))
            {
                product.Unit1Id = listUnitData.Where(u => u.Name.ToLower() == unitInfo2.UnitName.ToLower()).FirstOrDefault().Id;
                product.Conversion1 = unitInfo2.Conversion;
                product.IsUnit1 = unitInfo2.IsUnit;
            }
            else
            {
                product.Unit1Id = 0;
                product.Conversion1 = 0;
                product.IsUnit1 = false;
            }
            // Same handling for the third slot as for the second.
            if (unitInfo3 != null && !string.IsNullOrEmpty(unitInfo3.UnitName))
            {
                product.Unit2Id = listUnitData.Where(u => u.Name.ToLower() == unitInfo3.UnitName.ToLower()).FirstOrDefault().Id;
                product.Conversion2 = unitInfo3.Conversion;
                product.IsUnit2 = unitInfo3.IsUnit;
            }
            else
            {
                product.Unit2Id = 0;
                product.Conversion2 = 0;
                product.IsUnit2 = false;
            }
            product.MarketPrice = proinfo.MarketPrice;
            product.CostPrice = proinfo.CostPrice;
            product.Keyword = proinfo.Keyword;
            product.LabelId = productLabelData == null ? 0 : productLabelData.Id;
            product.BrandId = brandData == null ? 0 : brandData.Id;
            product.IsPutaway = proinfo.IsPutaway;
            // A new SKU always takes the input OrderIndex. An existing SKU takes it only when it
            // is above -1, so sending -1 keeps the stored order.
            if (!isIns)
            {
                product.OrderIndex = proinfo.OrderIndex;
            }
            else
            {
                if (proinfo.OrderIndex > -1)
                {
                    product.OrderIndex = proinfo.OrderIndex;
                }
            }
            product.Barcode = proinfo.Barcode;
            #endregion


            #region 组装规格信息


            // proSpecList holds the link rows for this SKU. The ins lists hold only spec names and
            // values that must be created. The list lists hold the rows that already exist in the
            // group.
            List<Model.ProductSpecData> proSpecList = new List<Model.ProductSpecData>();
            List<BraveRel.Model.ProductSpecName> insProSpecNameList = new List<BraveRel.Model.ProductSpecName>();
            IList<BraveRel.Model.ProductSpecName> listProSpecName = new List<BraveRel.Model.ProductSpecName>();
            List<Model.ProductSpecValue> insProSpecValueList = new List<Model.ProductSpecValue>();
            IList<Model.ProductSpecValue> listProSpecValue = new List<Model.ProductSpecValue>();



            // Existing names and values are loaded only when the group existed. For a new group
            // both lists stay empty, so every spec creates a new name and a new value.
            if (proData != null)
            {
                listProSpecName = DataTableHelper.DataTableToList<BraveRel.Model.ProductSpecName>(proSpecNameDal.GetList(string.Format("affiliationId='{0}'", affiliationId)));
                listProSpecValue = DataTableHelper.DataTableToList<Model.ProductSpecValue>(proSpecValueDal.GetList(string.Format("affiliationId='{0}'", affiliationId)));
            }

            if (proinfo.SpecList != null && proinfo.SpecList.Count > 0)
            {
                foreach (var specNV in proinfo.SpecList)
                {
                    // Spec names are matched case-insensitively within the group. A new name gets
                    // a fresh Id, and its link row points at it before it is written.
                    BraveRel.Model.ProductSpecName prospecName = listProSpecName.Where(sn => sn.Name.ToLower() == specNV.SpecName.ToLower()).FirstOrDefault();
                    prospecName = prospecName == null || prospecName.Id <= 0 ? null : prospecName;
                    if (prospecName == null)
                    {
                        prospecName = new BraveRel.Model.ProductSpecName()
                        {
                            Id = GetRandomId.CreateModelId(),
                            AffiliationId = affiliationId,
                            Name = specNV.SpecName,
                            OrderIndex = specNV.SpecNameIndex,
                            Release = true
                        };
                        insProSpecNameList.Add(prospecName);
                    }

                    // Values are matched by text alone, across every value in the group,
                    // regardless of which spec name they belong to.
                    Model.ProductSpecValue prospecValue = listProSpecValue.Where(sv => sv.Value.ToLower() == specNV.SpecValue.ToLower()).FirstOrDefault();
                    prospecValue = prospecValue == null || prospecValue.Id <= 0 ? null : prospecValue;
                    if (prospecValue == null)
                    {
                        prospecValue = new Model.ProductSpecValue()
                        {
                            Id = GetRandomId.CreateModelId(),
                            AffiliationId = affiliationId,
                            Value = specNV.SpecValue,
                            OrderIndex = specNV.SpecValueIndex,
                            Release = true
                        };
                        insProSpecValueList.Add(prospecValue);
                    }


                    // Each link row ties this SKU's Id to the reused or new name and value Ids,
                    // and copies their text.
                    proSpecList.Add(new Model.ProductSpecData()
                    {
                        Id = GetRandomId.CreateModelId(),
                        AffiliationId = affiliationId,
                        ProductId = product.Id,
                        Name = prospecName.Name,
                        Value = prospecValue.Value,
                        Release = true,
                        SpecNameId = prospecName.Id,
                        SpecValueId = prospecValue.Id
                    });

                }
            }

            #endregion

            // Every write below shares this connection and transaction, so a rollback undoes the
            // SKU row and all spec changes together.
            using (SqlConnection conn = new SqlConnection(productDal.ConnectionString))
            {
                conn.Open();
                SqlTransaction sqlTran = conn.BeginTransaction();

                try
                {
                    // isIns false leads to Add for the new row; isIns true leads to Update for the
                    // matched one.
                    if (!isIns)
                    {
                        // On failure the transaction is rolled back and closed here, and rd.Result
                        // = false makes each later block skip its writes.
                        if (!productDal.Add(product, sqlTran))
                        {
                            sqlTran.Rollback();
                            conn.Close();
                            rd.Result = false;
                            errstr += (string.IsNullOrEmpty(errstr) ? "" : "；") + "新增商品(SKU)错误！";
                        }
                    }
                    else
                    {
                        if (!productDal.Update(product, sqlTran))
                        {
                            sqlTran.Rollback();
                            conn.Close();
                            rd.Result = false;
                            errstr += (string.IsNullOrEmpty(errstr) ? "" : "；") + "更新商品(SKU)错误！";
                        }
                    }

                    if (rd.Result)
                    {
                        // Removes this SKU's existing link rows in the group first, so after the
                        // adds only the submitted SpecList remains.
                        proSpecDal.DeleteByWhere(string.Format("affiliationId='{0}' and productId={1}", affiliationId, product.Id), sqlTran);
                        if (proSpecList != null && proSpecList.Count > 0)
                        {
                            foreach (Model.ProductSpecData proSpec in proSpecList)
                            {
                                // After a rollback inside this loop, the remaining iterations do
                                // nothing because Result is false.
                                if (rd.Result)
                                {
                                    if (!proSpecDal.Add(proSpec, sqlTran))
                                    {
                                        sqlTran.Rollback();
                                        conn.Close();
                                        rd.Result = false;
                                        errstr += (string.IsNullOrEmpty(errstr) ? "" : "；") + "增加商品规格错误！";
                                    }
                                }
                            }
                        }

                        // New spec names and values are inserted after the link rows, still inside
                        // the same transaction, so the order only matters for how far a failure
                        // gets.
                        if (rd.Result && insProSpecNameList != null && insProSpecNameList.Count > 0)
                        {
                            foreach (BraveRel.Model.ProductSpecName spcNm in insProSpecNameList)
                            {
                                if (rd.Result)
                                {
                                    if (!proSpecNameDal.Add(spcNm, sqlTran))
                                    {
                                        sqlTran.Rollback();
                                        conn.Close();
                                        rd.Result = false;
                                        errstr += (string.IsNullOrEmpty(errstr) ? "" : "；") + "增加规格名称错误！";
                                    }
                                }
                            }
                        }

                        if (rd.Result && insProSpecValueList != null && insProSpecValueList.Count > 0)
                        {
                            foreach (Model.ProductSpecValue spcVal in insProSpecValueList)
                            {
                                if (rd.Result)
                                {
                                    if (!proSpecValueDal.Add(spcVal, sqlTran))
                                    {
                                        sqlTran.Rollback();
                                        conn.Close();
                                        rd.Result = false;
                                        errstr += (string.IsNullOrEmpty(errstr) ? "" : "；") + "增加规格值错误！";
                                    }
                                }
                            }
                        }
                    }

                    // The group-wide DeleteUselessSpec call is the last write; a false return
                    // rolls back everything above.
                    if (rd.Result && !proSpecDal.DeleteUselessSpec(affiliationId, sqlTran))
                    {
                        sqlTran.Rollback();
                        conn.Close();
                        rd.Result = false;
                        errstr += (string.IsNullOrEmpty(errstr) ? "" : "；") + "删除商品不关联的规格信息错误！";
                    }

                    // Commit happens only when no step set Result to false, because a failed step
                    // has already rolled back.
                    if (rd.Result)
                    {
                        sqlTran.Commit();
                    }

                }
                catch (Exception e)
                {
                    // Any exception is logged and rolled back, and the caller gets the generic
                    // failure message.
                    ExceptionHandler.HandleException(e);
                    sqlTran.Rollback();
                    rd.Result = false;
                    errstr += (string.IsNullOrEmpty(errstr) ? "" : "；") + "程序发生异常！";
                }
            }

            // The detailed step errors go only to the log; the caller receives an empty message on
            // success or "保存失败" on failure.
            if (!string.IsNullOrEmpty(errstr))
            {
                ExceptionHandler.HandleException("LZProductInserOrUpdate错误信息：" + errstr);
            }
            rd.Message = rd.Result ? "" : "保存失败";
            return rd;
        }


        /// <summary>
        /// 客户商品价格（Dealer to End customer Price）信息新增或更新
        /// </summary>
        /// <param name="manuId">制造商Id</param>
        /// <param name="pricelist">价格信息组</param>
        /// <returns>操作结果</returns>
        public ReturnData LZCustomerPriceInserOrUpdate(Guid manuId, List<LZProCustomerPrice> pricelist)
        {
            // Result starts false and becomes true only after the stored procedure runs without an
            // exception.
            ReturnData rd = new ReturnData() { Result = false };
            if (pricelist == null || pricelist.Count <= 0)
            {
                rd.Result = false;
                rd.Message = "价格信息不能为空";
                return rd;
            }

            // One incomplete or non-positive entry rejects the whole batch before any write.
            if (pricelist.Where(p => string.IsNullOrEmpty(p.DistributorCode) || string.IsNullOrEmpty(p.ProductCode)
                || string.IsNullOrEmpty(p.CustomerCode) || p.Price <= 0.00M).Count() > 0)
            {
                rd.Result = false;
                rd.Message = "信息不完整或价格小于等于零";
                return rd;
            }

            productDal = new ProductDataDal(_dbName);
            string errstr = "";

            #region 批量价格插入临时表

            // Every staged row of this call carries this id, so the procedure and the cleanup
            // touch only this batch.
            long tempId = GetRandomId.CreateModelId();

            bool inserbulok = false;

            // No ColumnMappings are set on the bulk copy, so SqlBulkCopy maps these columns by
            // ordinal and their order must match the staging table.
            DataTable dt = new DataTable();
            dt.Columns.AddRange(new DataColumn[]{
                    new DataColumn("TempId",typeof(long)),
                    new DataColumn("DistributorCode",typeof(string)),//经销商编号
                    new DataColumn("ProductCode",typeof(string)),//productCode
                    new DataColumn("CustomerCode",typeof(string)),//客户编号
                    new DataColumn("Price",typeof(decimal))//客户指定价格
                });
            //插入临时表数据
            using (SqlConnection conn = new SqlConnection(productDal.ConnectionString))
            {
                try
                {
                    SqlBulkCopy sbc = new SqlBulkCopy(conn);
                    sbc.DestinationTableName = "ProductCustomerMid_Erp";
                    sbc.BatchSize = dt.Rows.Count;
                    conn.Open();

                    foreach (LZProCustomerPrice price in pricelist)
                    {
                        // The batch id is also written back into the caller's price objects.
                        price.TempId = tempId;
                        DataRow dr = dt.NewRow();
                        dr[0] = price.TempId;
                        dr[1] = price.DistributorCode;
                        dr[2] = price.ProductCode;
                        dr[3] = price.CustomerCode;
                        // Rounds to two decimals with midpoints away from zero: 12.345 becomes
                        // 12.35 and 12.344 becomes 12.34.
                        dr[4] = Math.Round(price.Price, 2, MidpointRounding.AwayFromZero);
                        dt.Rows.Add(dr);
                    }
                    //将DataTable数据批量插入临时表
                    sbc.WriteToServer(dt);
                    conn.Close();
                    // Set only after WriteToServer returns, so the procedure and the cleanup run
                    // only when staging succeeded.
                    inserbulok = true;
                }
                catch (Exception e)
                {
                    // A staging failure is logged, inserbulok stays false, and the method returns
                    // "更新失败" without calling the procedure.
                    conn.Close();
                    ExceptionHandler.HandleException("LZCustomerPriceInserOrUpdate插入临表错误信息：");
                    ExceptionHandler.HandleException(e);
                }
            }


            //批量价格及时从临时表插入正式
            if (inserbulok)
            {
                using (SqlConnection conn = new SqlConnection(productDal.ConnectionString))
                {
                    // Runs the procedure with the manufacturer id, a fixed "2050" argument and the
                    // batch id. The scalar result is not read; only the absence of an exception
                    // sets Result.
                    using (SqlCommand comm = new SqlCommand(string.Format("exec Proc_InsertUpdateProductCustomerPrice '{0}','{1}',{2}", manuId, "2050", tempId), conn))
                    {
                        try
                        {
                            conn.Open();
                            comm.ExecuteScalar();
                            rd.Result = true;
                            conn.Close();
                        }
                        catch (Exception e)
                        {
                            conn.Close();
                            ExceptionHandler.HandleException("LZCustomerPriceInserOrUpdate新增或更新客户指定价错误信息：");
                            ExceptionHandler.HandleException(e);
                        }
                    }
                }

                //不论是否成功都清除此次临时表价格数据
                using (SqlConnection conn = new SqlConnection(productDal.ConnectionString))
                {
                    // Runs whether or not the procedure succeeded, removing only this batch's
                    // staged rows. A failure here is logged but does not change Result.
                    using (SqlCommand comm = new SqlCommand(string.Format("delete ProductCustomerMid_Erp where TempId={0}", tempId), conn))
                    {
                        try
                        {
                            conn.Open();
                            comm.ExecuteScalar();
                            conn.Close();
                        }
                        catch (Exception e)
                        {
                            conn.Close();
                            ExceptionHandler.HandleException("LZCustomerPriceInserOrUpdate删除临表记录错误信息：");
                            ExceptionHandler.HandleException(e);
                        }
                    }
                }
            }

            #endregion


            if (!string.IsNullOrEmpty(errstr))
            {
                ExceptionHandler.HandleException("LZCustomerPriceInserOrUpdate错误信息：" + errstr);
            }
            // An empty message means success; any failure gives "更新失败".
            rd.Message = rd.Result ? "" : "更新失败";
            return rd;

        }




        /// <summary>
        /// Created at the start of the write phase of the stock method.
        /// </summary>
        StockDal stockDal;
        StockRecordDal stockrecordDal;

        /// <summary>
        /// 商品库存更新
        /// </summary>
        /// <param name="manuId">制造商Id</param>
        /// <param name="stockinfo">商品库存信息</param>
        /// <returns>操作结果</returns>
        public ReturnData LZProductStockUpdate(Guid manuId, LZProductStockInfo stockinfo)
        {
            // Result starts true and stays true unless a validation or write step fails.
            ReturnData rd = new ReturnData() { Result = true };

            // Stock belongs to the manufacturer by default; it switches to the distributor's Id
            // when IsManu is false and the distributor is found.
            Guid cusId = manuId;

            Model.CustomerData cusdata = null;
            if (stockinfo == null)
            {
                rd.Result = false;
                rd.Message = "商品库存更新信息不能为空";
                return rd;
            }

            #region 基本数据确认校验

            string valstr = "";

            //经销商信息校验
            if (!stockinfo.IsManu) //更新经销商库存 需校验经销商
            {
                if (string.IsNullOrEmpty(stockinfo.DistributorCode)) { valstr += (string.IsNullOrEmpty(valstr) ? "" : "；") + "经销商编号不能为空"; }
                else
                {
                    // The distributor must be a customer whose ParentId is this manufacturer and
                    // whose code matches. A row with Guid.Empty as Id counts as not found.
                    cusdata = DataTableHelper.DataTableToList<Model.CustomerData>(new CustomerDataDal(_dbName).GetList(1, "*", string.Format("ParentId='{0}' and CustomeCode='{1}'", manuId, stockinfo.DistributorCode.Replace("'", "''")), "Id")).FirstOrDefault();
                    cusdata = cusdata == null || cusdata.Id == Guid.Empty ? null : cusdata;
                    if (cusdata == null)
                    {
                        valstr += (string.IsNullOrEmpty(valstr) ? "" : "；") + "经销商编号不存在";
                    }
                    else
                    {
                        cusId = cusdata.Id;
                    }
                }
            }

            //仓库信息校验
            BraveRel.Model.StockRoom stockRoom = null;
            if (string.IsNullOrEmpty(stockinfo.StockRoomCode)) { valstr += (string.IsNullOrEmpty(valstr) ? "" : "；") + "仓库编号不能为空"; }
            else
            {
                // The room is looked up under cusId. If the distributor was not found, cusId is
                // still manuId, but the distributor error already stops the call.
                stockRoom = DataTableHelper.DataTableToList<BraveRel.Model.StockRoom>(new StockRoom(_dbName).GetList(1, "*", string.Format("CustomerId='{0}' and RoomNo='{1}'", cusId, stockinfo.StockRoomCode.Replace("'", "''")), "Id")).FirstOrDefault();
                stockRoom = stockRoom == null || stockRoom.Id == Guid.Empty ? null : stockRoom;
                if (stockRoom == null)
                {
                    valstr += (string.IsNullOrEmpty(valstr) ? "" : "；") + "仓库编号不存在";
                }
            }

            IList<Model.ProductData> listPro = null;

            //商品库存信息校验
            if (stockinfo.ProductList != null && stockinfo.ProductList.Count > 0)
            {
                // Entries without a ProductCode are dropped. If none remain, the call fails as
                // having no product lines.
                if (stockinfo.ProductList.Where(sp => !string.IsNullOrEmpty(sp.ProductCode)).Count() > 0)
                {
                    stockinfo.ProductList = stockinfo.ProductList.Where(sp => !string.IsNullOrEmpty(sp.ProductCode)).ToList();

                    // All codes go to GetProductListByProCodes in one comma-joined string. The
                    // result is then limited to products whose CustomerId is the manufacturer, so
                    // distributor stock also refers to the manufacturer's products.
                    listPro = new ProductDataDal(_dbName).GetProductListByProCodes(string.Join(",", (from sp in stockinfo.ProductList select sp.ProductCode).ToList()));
                    listPro = listPro == null ? new List<Model.ProductData>() : listPro.Where(p => p.CustomerId == manuId).ToList();

                    string noprostr = "";
                    // Each code with no matching product is reported, and all missing codes appear
                    // in one message.
                    foreach (StockProInfo stockpro in stockinfo.ProductList)
                    {
                        if (listPro.Where(p => p.ProductCode == stockpro.ProductCode).Count() <= 0)
                        {
                            noprostr += (string.IsNullOrEmpty(noprostr) ? "" : "、") + stockpro.ProductCode;
                        }
                    }

                    if (!string.IsNullOrEmpty(noprostr)) { valstr += (string.IsNullOrEmpty(valstr) ? "" : "；") + "商品编号(" + noprostr + ")不存在"; }
                }
                else
                {
                    valstr += (string.IsNullOrEmpty(valstr) ? "" : "；") + "商品明细不能为空";
                }
            }
            else //未配置或无发货商品
            {
                valstr += (string.IsNullOrEmpty(valstr) ? "" : "；") + "商品明细不能为空";
            }

            if (!string.IsNullOrEmpty(valstr))
            {
                rd.Result = false;
                rd.Message = valstr;
                return rd;
            }

            #endregion


            stockDal = new StockDal(_dbName);
            stockrecordDal = new StockRecordDal(_dbName);

            string errstr = "";

            // Loads the existing stock rows for this owner, room and the matched product Ids in
            // one query. The Id list is not empty here, because every code matched a product.
            IList<Model.Stock> listStock = DataTableHelper.DataTableToList<BraveRel.Model.Stock>(stockDal.GetList(string.Format("customerid='{0}' and roomid='{1}' and productid in({2})", cusId, stockRoom.Id, string.Join(",", (from p in listPro select p.Id).ToList()))));

            using (SqlConnection conn = new SqlConnection(stockDal.ConnectionString))
            {
                conn.Open();
                SqlTransaction sqlTran = conn.BeginTransaction();
                try
                {
                    Model.ProductData product = null;
                    BraveRel.Model.Stock stock = null;
                    // For each product, a stock record is inserted first, then the stock row is
                    // created or updated, all in one transaction.
                    foreach (StockProInfo stockpro in stockinfo.ProductList)
                    {
                        #region 更新库存

                        if (rd.Result)
                        {
                            product = listPro.Where(p => p.ProductCode == stockpro.ProductCode).FirstOrDefault();
                            // The product is always found here, because validation rejected every
                            // unmatched code.
                            product = product == null || product.Id <= 0 ? null : product;
                            if (product != null)
                            {
                                stock = listStock.Where(s => s.ProductId == product.Id).FirstOrDefault();
                                stock = stock == null || stock.Id == Guid.Empty ? null : stock;

                                #region 记录操作
                                // The record stores the new quantity with OldStockQty fixed at 0,
                                // and cusId as both ManufacturersId and CustomerId.
                                Model.StockRecord stockRecord = new Model.StockRecord();
                                stockRecord.Id = GetRandomId.CreateModelId();
                                stockRecord.ManufacturersId = cusId;
                                stockRecord.CustomerId = cusId;
                                stockRecord.CreateTime = DateTime.Now;
                                stockRecord.ProductId = product.Id;
                                stockRecord.StockRoomId = stockRoom.Id;
                                stockRecord.StockQty = stockpro.FactQty;
                                stockRecord.OldStockQty = 0;
                                stockRecord.Type = 4;
                                stockRecord.Remark = "接口修改";
                                stockRecord.Source = 2;
                                stockRecord.Creater = "接口修改";
                                // A failed record insert rolls back the whole batch and skips the
                                // stock write for this and every later product.
                                if (!stockrecordDal.InsertStockRecordTran(stockRecord, sqlTran))
                                {
                                    sqlTran.Rollback();
                                    conn.Close();
                                    rd.Result = false;
                                    errstr += (string.IsNullOrEmpty(errstr) ? "" : "；") + "库存变更记录错误！";
                                }
                                #endregion

                                if (rd.Result)
                                {
                                    // A product with no stock row in this room gets a new row with
                                    // a fresh Guid and manuId as ManufacturersId.
                                    if (stock == null)
                                    {
                                        stock = new Model.Stock()
                                        {
                                            Id = Guid.NewGuid(),
                                            ManufacturersId = manuId,
                                            CustomerId = cusId,
                                            RoomId = stockRoom.Id,
                                            ProductId = product.Id,
                                            FactQty = stockpro.FactQty,
                                            CreateTime = DateTime.Now,
                                            UpdateTime = DateTime.Now,
                                            Release = true,
                                            State = 1,
                                            Remark = "接口修改创建"
                                        };

                                        if (!stockDal.Add(stock, sqlTran))
                                        {
                                            sqlTran.Rollback();
                                            conn.Close();
                                            rd.Result = false;
                                            errstr += (string.IsNullOrEmpty(errstr) ? "" : "；") + "创建库存记录错误！";
                                        }
                                    }
                                    else
                                    {
                                        // The quantity is replaced, not adjusted: a stored 10 with
                                        // an input of 7 becomes 7.
                                        stock.FactQty = stockpro.FactQty;
                                        stock.UpdateTime = DateTime.Now;

                                        if (!stockDal.Update(stock, sqlTran))
                                        {
                                            sqlTran.Rollback();
                                            conn.Close();
                                            rd.Result = false;
                                            errstr += (string.IsNullOrEmpty(errstr) ? "" : "；") + "更新库存记录错误！";
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                    }

                    // Commit happens only if every record and stock write succeeded.
                    if (rd.Result)
                    {
                        sqlTran.Commit();
                    }

                }
                catch (Exception e)
                {
                    ExceptionHandler.HandleException(e);
                    sqlTran.Rollback();
                    rd.Result = false;
                    errstr += (string.IsNullOrEmpty(errstr) ? "" : "；") + "程序发生异常！";
                }
            }

            if (!string.IsNullOrEmpty(errstr))
            {
                ExceptionHandler.HandleException("LZProductStockUpdate错误信息：" + errstr);
            }
            // Detailed errors were logged above; the caller gets an empty message on success or
            // "保存失败" on failure.
            rd.Message = rd.Result ? "" : "保存失败";
            return rd;
        }
    }
}
