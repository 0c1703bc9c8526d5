/*
 * A business layer over product specification rows, each row linking a product to a spec name and
 * a spec value. Most methods pass straight through to the ProductSpecDataDal built by the
 * constructor. GetCheckSpecDataList and ProductInfoSpecShow do their own work on the rows they
 * load. DeleteNameAndValue and ProductInfoSpecShow create the spec name and spec value DALs on
 * each call and store them in the fields. Filters are built as SQL text, and every quoted value
 * inside them passes through EscapeSql first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;

namespace BraveRel.BLL
{
   public class ProductSpecDataBll : ProductSpecData
    {
       /// <summary>
       /// Database name given to the spec name and spec value DALs each time they are created.
       /// </summary>
       private string _dbName;
       private ProductSpecDataDal specDal;
       /// <summary>
       /// This field and specValueDal are reassigned at the start of DeleteNameAndValue and
       /// ProductInfoSpecShow, so each holds whatever the latest of those calls created.
       /// </summary>
       private DAL.ProductSpecName specNameDal;
       private DAL.ProductSpecValue specValueDal;

       public ProductSpecDataBll()
       {
           _dbName = "";
           specDal = new ProductSpecDataDal();
       }

       /// <summary>
       /// Passes the same database name to the base class, to the main DAL and, through _dbName, to
       /// the DALs created later.
       /// </summary>
       public ProductSpecDataBll(string dbName) : base(dbName)
       {
           _dbName = dbName;
           specDal = new ProductSpecDataDal(dbName);
       }
       /// <summary>
       /// 新增名称和值
       /// </summary> 
       public bool AddNameAndValue(List<Model.ProductSpecName> specNameList, List<Model.ProductSpecValue> specValueList)
       {
           return specDal.AddNameAndValue(specNameList, specValueList);
       }
       /// <summary>
       /// 删除名称和值
       /// </summary>
       public void DeleteNameAndValue(List<NameValueGroupForSpec> idList)
       {
           // New DAL instances are created on every call, so they always use the current _dbName.
           specNameDal = new DAL.ProductSpecName(_dbName);
           specValueDal = new DAL.ProductSpecValue(_dbName);
           // SpecType must match "name" or "value" exactly; entries of any other type are skipped.
           var nameIdList = idList.Where(a => a.SpecType == "name").Select(a => Transform.TransInt64(a.Value)).ToList();
           var valueIdList = idList.Where(a => a.SpecType == "value").Select(a => Transform.TransInt64(a.Value)).ToList();
           // All name ids are deleted before any value id, one call per id, and the calls do not
           // share a transaction.
           for (int i = 0; i < nameIdList.Count; i++)
           {
               specNameDal.Delete(nameIdList[i]);
           }
           for (int i = 0; i < valueIdList.Count; i++)
           {
               specValueDal.Delete(valueIdList[i]);
           }
       }
       /// <summary>
       /// 根据条件获取实体集列表
       /// </summary>
       public List<Model.ProductSpecData> GetListFromView(string wheres)
       {
           // Passes a null order, so the row order is left to the DAL.
           return specDal.GetListFromView(wheres,null);
       }
       public List<Model.ProductSpecData> GetListFromView(string wheres, string orderBy)
       {
           return specDal.GetListFromView(wheres, orderBy);
       }
       public IList<Model.ProductSpecData> GetListFromView(string fields, string wheres, string orderBy)
       {
           return specDal.GetListFromView(fields, wheres, orderBy);
       }
       /// <summary>
       /// 更新规格顺序
       /// </summary>
       /// <param name="arrNameId"></param>
       /// <param name="arrNameIndex"></param>
       public bool UpdateSpecSort(string[] arrNameId, string[] arrNameIndex, string[] arrValueId, string[] arrValueIndex)
       {
           return specDal.UpdateSpecSort(arrNameId, arrNameIndex, arrValueId, arrValueIndex);
       }
       public int GetValueOrderIndexMax(string where)
       {
           return specDal.GetValueOrderIndexMax(where);
       }
       public long GetValueIdForAddSpec(string specNameId, string specValue)
       {
           return specDal.GetValueIdForAddSpec(specNameId, specValue);
       }
       public bool CheckSpecForAddSpec(List<NameValueGroup> groupList, string affiliationId)
       {
           return specDal.CheckSpecForAddSpec(groupList,affiliationId);
       }

       public IList<Model.ProductData> GetProductSpecCount(IList<Model.ProductData> plist, string parentId, bool isAgency)
       {
           try
           {
               return plist;
           }
           catch (Exception ex)
           {
               ExceptionHandler.HandleException(ex);
           }
           return plist;
       }

       /// <summary>
       /// 根据已经传入的规格 得到可以选择的规格
       /// </summary>
       /// <returns></returns>
       public Dictionary<string, string> GetCheckSpecDataList(string AffiliationId,string CustomerId, bool IsAgencyCustomer, int flag = 0, bool isMovePutaway = false)
       {
           // The dictionary is returned even when an exception is caught, so a failure part way
           // through gives back whatever keys were added up to that point.
           Dictionary<string, string> dicCheckSpec = new Dictionary<string, string>();
           ProductDataBll ProBll=new ProductDataBll(_dbName);
           MultiLevelProductBll SpuBll = new MultiLevelProductBll(_dbName);
           try
           {
               CustomerDataBll cusbll = new CustomerDataBll(_dbName);
               // Guid.Parse runs inside the try, so a malformed CustomerId throws a
               // FormatException that is handled below, and the method returns an empty
               // dictionary.
               Model.CustomerData affira_cusinfo = cusbll.GetModel(Guid.Parse(CustomerId));
               bool isAgency = false;
               if (affira_cusinfo != null)
               {
                   isAgency=(affira_cusinfo.ParentId!=affira_cusinfo.ManufacturersId);
               }
               //得到当前商品的所有规格
               List<Model.ProductSpecData> dicProSpecList = new List<Model.ProductSpecData>();
               // Agency customers read the multi view narrowed to their own CustomerId, while all
               // others read every row of the affiliation.
               if (IsAgencyCustomer)
               {
                   dicProSpecList = specDal.GetListMultFromView(string.Format(" AffiliationId='{0}' and CustomerId='{1}'", EscapeSql(AffiliationId), EscapeSql(CustomerId)), string.Empty);
               }
               else
               {
                   dicProSpecList = specDal.GetListFromView(string.Format(" AffiliationId='{0}'", EscapeSql(AffiliationId)), string.Empty);
               }
               List<Model.ProductSpecData> speclist = new List<Model.ProductSpecData>();
               if (dicProSpecList != null && dicProSpecList.Count > 0)
               {
                   //根据已经传入的规格 得到可以选择的规格

                   //1、先分组
                   if (flag == 0)
                   {
                       // With flag 0 there is one representative row per spec value, otherwise one
                       // per spec name; First keeps the earliest row the DAL returned for each
                       // key.
                       speclist = dicProSpecList.GroupBy(t => new { t.SpecValueId }).Select(t => t.First()).ToList();
                   }
                   else
                   {
                       speclist = dicProSpecList.GroupBy(t => new { t.SpecNameId }).Select(t => t.First()).ToList();
                   }
                   for (int i = 0; i < speclist.Count; i++)
                   {
                       List<Model.ProductSpecData> orderList = null;
                       // isMovePutaway counts every row with the key, while the else branch counts
                       // only rows whose IsPutaway is set.
                       if (isMovePutaway)
                       {
                           orderList = flag == 0 ? dicProSpecList.Where(a => a.SpecValueId == speclist[i].SpecValueId).ToList() : dicProSpecList.Where(a => a.SpecNameId == speclist[i].SpecNameId).ToList();
                       }
                       else
                       {
                           orderList = flag == 0 ? dicProSpecList.Where(a => a.SpecValueId == speclist[i].SpecValueId && a.IsPutaway).ToList() : dicProSpecList.Where(a => a.SpecNameId == speclist[i].SpecNameId && a.IsPutaway).ToList();
                       }
                       // A key is collected only when no counted row has it. For example, with
                       // flag 0 and value 7 under name 3, where both rows for value 7 have
                       // IsPutaway false, the result holds "7" -> "3".
                       if (orderList == null || orderList.Count == 0)
                       {
                           if (flag == 0)
                           {
                               // With flag 0 the key is the value id and the entry is its spec
                               // name id; with any other flag both the key and the entry are the
                               // name id.
                               dicCheckSpec.Add(speclist[i].SpecValueIdStr, speclist[i].SpecNameIdStr);
                           }
                           else
                           {
                               dicCheckSpec.Add(speclist[i].SpecNameIdStr, speclist[i].SpecNameIdStr);
                           }
                       }
                   }
               }
           }
           catch (Exception ex)
           {
               ExceptionHandler.HandleException(ex);
           }
           return dicCheckSpec;
       }

        /// <summary>
       /// 商品信息规格展示
       /// </summary>
       public List<Model.ProductSpecData> ProductInfoSpecShow(long productId, IList<Model.ProductData> spuProList, string proAffiliationId, bool isClient)
       {
           specNameDal = new DAL.ProductSpecName(_dbName);
           specValueDal = new DAL.ProductSpecValue(_dbName);
           //根据商品ID得到规格列表
           List<Model.ProductSpecData> specProList = new List<Model.ProductSpecData>();
           // Loads the released rows of the affiliation, sorted by name order and then by value
           // order, so later groupings keep this order.
           IList<Model.ProductSpecData> speclist = GetListFromView(" [ProductId],[Release],[AffiliationId],[specNameId],[NameOrderIndex],[specValueId],[ValueOrderIndex],[IsPutaway],[ProductCode],[Barcode],[OrderIndex],[CreateTime],[ImgName],[ModelNum],[IsAllowCustom],[CustomSpecId],[MinCustomPrice],[MaxCustomPrice],[IsCustom] ", string.Format("[AffiliationId]='{0}' AND [Release]=1", EscapeSql(proAffiliationId)), "NameOrderIndex,ValueOrderIndex ASC");
           if (speclist != null)
           {
               specProList = speclist.ToList();
           }
           // All spec names and values of the affiliation, used at the end to look up the display
           // text for each row.
           IList<Model.ProductSpecName> namelist = DataTableHelper.DataTableToList<Model.ProductSpecName>(specNameDal.GetList("AffiliationId='" + EscapeSql(proAffiliationId) + "'"));
           IList<Model.ProductSpecValue> valuelist = DataTableHelper.DataTableToList<Model.ProductSpecValue>(specValueDal.GetList("AffiliationId='" + EscapeSql(proAffiliationId) + "'"));
           if (specProList != null && specProList.Count > 0)
           {
               // Keeps only the rows whose ProductId matches some Id in spuProList, once for each
               // matching product. A null spuProList makes GroupJoin throw here, but only when
               // rows were found.
               specProList = specProList.GroupJoin(spuProList, spec => spec.ProductId, product => product.Id, (spec, emptyproduct) => new { spec = spec, emptyproduct = emptyproduct })
                                         .SelectMany(a => a.emptyproduct.DefaultIfEmpty(), (a, product) => new { Spec = a.spec, Product = product })
                                         .Where(sp => sp.Product != null)
                                         .Select(sp => sp.Spec).ToList();
           }
           List<string> dicSpecNameID = new List<string>();
           List<Model.ProductSpecData> productSpecList = specProList.Where(a => a.ProductId == productId).ToList();
           // Builds a "nameId-valueId" pair for each row of the requested product. For example,
           // rows (10,101) and (11,205) give "10-101,11-205", which the next step splits back into
           // two entries.
           string specNameValueStr = string.Join(",", productSpecList.Select(x => string.Format("{0}-{1}", x.SpecNameId, x.SpecValueId)).ToList());
           if (!string.IsNullOrEmpty(specNameValueStr))
           {
               dicSpecNameID = specNameValueStr.Split(',').Where(x => !string.IsNullOrWhiteSpace(x)).ToList();
           }
           // For each spec name, collects its distinct values in ValueOrderIndex order as Spec
           // objects, each starting as releasable. The later steps change these same objects.
           List<KeyValuePair<long, List<Spec>>> dicPSpec = specProList.GroupBy(x => x.SpecNameId).ToDictionary(x => x.Key, x => x.OrderBy(s => s.ValueOrderIndex).ToList().Aggregate(new List<Spec>(), (listSpec, spec) =>
                                                      {
                                                          if (!listSpec.Exists(s => s.id == spec.SpecValueIdStr))
                                                          {
                                                              Spec specValue = new Spec();
                                                              specValue.id = spec.SpecValueIdStr;
                                                              specValue.id_long = spec.SpecValueId;
                                                              specValue.value = spec.Value;
                                                              specValue.specnameId = spec.SpecNameIdStr;
                                                              specValue.specnameId_long = spec.SpecNameId;
                                                              specValue.isrelease = true;
                                                              listSpec.Add(specValue);
                                                          }
                                                          return listSpec;
                                                      })).ToList();
           #region 规格必选验证
           if (!string.IsNullOrEmpty(specNameValueStr))
           {
               //得到当前规格
               Dictionary<long, List<Model.ProductSpecData>> diclist = specProList.GroupBy(x => x.SpecNameId).ToDictionary(x => x.Key, x => x.ToList());
               // Maps each spec name the requested product uses to the rows, across all products,
               // that carry the product's chosen value for that name.
               Dictionary<long, List<Model.ProductSpecData>> dicNameProSpec = new Dictionary<long, List<Model.ProductSpecData>>();//当前规格对象
               foreach (var psStr in dicSpecNameID)
               {
                   string[] arrNVId = psStr.Split('-');
                   List<Model.ProductSpecData> psDataList = null;
                   // Each name id is added with Add, so the requested product must hold at most
                   // one value per spec name; a second value under the same name throws here.
                   if (diclist.TryGetValue(Transform.TransInt64(arrNVId[0]), out psDataList))
                   {
                       List<Model.ProductSpecData> retPsDataList = psDataList.Where(x => arrNVId[1] == x.SpecValueIdStr).ToList();
                       dicNameProSpec.Add(Transform.TransInt64(arrNVId[0]), retPsDataList);
                   }
               }
               //所有规格
               List<KeyValuePair<long, List<Model.ProductSpecData>>> dicPSpec1 = diclist.ToList();
               // For every value of every name, this checks whether some product combines that
               // value with the requested product's choices for all the other names.
               foreach (var item in dicPSpec)
               {
                   //得到规格 之外的规格名称
                   var paramlist = dicNameProSpec.ToList().Where(x => x.Key != item.Key).ToList();
                   //item.Value 规格值列表
                   foreach (var spec in item.Value)
                   {
                       bool isrelease = true;
                       // If the requested product has no other spec names, the value stays
                       // releasable.
                       if (paramlist != null && paramlist.Count > 0)
                       {
                           //得到规格名称里面的规格在此时规格是否可选
                           var nameothlist = dicPSpec1.Where(x => x.Key == item.Key).ToList();
                           isrelease = false;
                           int rightCount = 0;
                           string matchedProductId = "";//临时ID
                           Dictionary<string, int> dicallspecpro = new Dictionary<string, int>();
                           // rightCount counts the other names that have at least one product
                           // sharing this value, and dicallspecpro counts the matches per product.
                           foreach (var item1 in paramlist)
                           {
                               bool isExist = false;
                               foreach (var pp in item1.Value)
                               {
                                   foreach (var pp1 in nameothlist[0].Value)
                                   {
                                       // A match is a product that holds both this candidate value
                                       // and the requested product's value for the other name.
                                       if (spec.id_long == pp1.SpecValueId && pp.ProductId == pp1.ProductId)
                                       {
                                           isExist = true;
                                           matchedProductId = pp.ProductIdStr;
                                           int count = 0;
                                           if (dicallspecpro.TryGetValue(matchedProductId, out count))
                                           {
                                               dicallspecpro[matchedProductId] = count + 1;
                                           }
                                           else
                                           {
                                               dicallspecpro.Add(matchedProductId, 1);
                                           }
                                       }
                                   }
                               }
                               if (isExist)
                               {
                                   rightCount++;
                               }
                           }
                           // Example: the product is Red/M, and the candidate value is Blue. If P2
                           // has Blue and M, the loop gives rightCount 1, which equals the single
                           // other name, and dicallspecpro maps P2 to 1.
                           if (rightCount == paramlist.Count)
                           {
                               // The client path needs one product that matched every other name
                               // and is also in spuProList. The other path only needs each name
                               // matched, possibly by different products.
                               if (isClient)
                               {
                                   //通过包含数量跟规格数相同的判断 是否上架
                                   foreach (var dicpro in dicallspecpro.ToList())
                                   {
                                       // A product whose count equals rightCount matched once for
                                       // each other name, given one row per product and name.
                                       if (dicpro.Value == rightCount)
                                       {
                                           isrelease = spuProList.Where(x => x.IdStr == dicpro.Key).FirstOrDefault() != null;
                                           if (isrelease) break;
                                       }
                                   }

                               }
                               else
                               {
                                   // Outside the client path, matching every other name is enough,
                                   // even when a different product matched each name.
                                   isrelease = true;
                               }
                           }
                       }
                       spec.isrelease = isrelease;
                   }
               }
           }

           #endregion
           Model.ProductSpecValue sv = null;
           Model.ProductSpecName sn = null;
           foreach (var prospec in specProList)
           {
               // Every row's name id is a key in dicPSpec, because both come from the same
               // filtered rows, so the lookup finds its value list.
               foreach (var s in dicPSpec.Where(f => f.Key == prospec.SpecNameId).FirstOrDefault().Value)
               {
                   if (prospec.SpecValueId == s.id_long)
                   {
                       prospec.Release = s.isrelease;
                   }
               }
               sn = namelist.Where(n => n.Id == prospec.SpecNameId).FirstOrDefault();
               if (sn == null)
                   sn = new Model.ProductSpecName();
               // Names and values missing from the lookup lists are replaced by empty models
               // before their text is trimmed and passed through MD5encryption.EncodeBase64.
               prospec.SpecName = MD5encryption.EncodeBase64(sn.Name.Trim());
               sv = valuelist.Where(v => v.Id == prospec.SpecValueId).FirstOrDefault();
               if (sv == null)
                   sv = new Model.ProductSpecValue();
               prospec.SpecValue = MD5encryption.EncodeBase64(sv.Value.Trim());
           }
           // Returns the rows of every product that matched spuProList, not only the requested
           // product, each with Release and the encoded texts set.
           return specProList;
       }

       /// <summary>
       /// Doubles each single quote so the value can sit inside the '...' literals built in this
       /// class. A null input stays null, which string formatting and concatenation turn into an
       /// empty literal.
       /// </summary>
       private static string EscapeSql(string value)
       {
           return value == null ? null : value.Replace("'", "''");
       }
    }
}
