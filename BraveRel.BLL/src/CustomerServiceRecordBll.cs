/*
 * Builds and maintains a customer's customer-service chat data: the list of shops the customer has
 * chatted with, closing the customer's chat records, and the display name of a chat partner. The
 * class inherits CustomerServiceRecord, so the Update used in UpdateRecordState is inherited, and
 * _dbName is handed to the helper BLLs created inside each method. GetCustomerServiceShopList
 * reads a paged table from the DAL and loads the customer and the customer's company. It then
 * fills each row's name and image according to shop type, and on page 1 pins the customer's own
 * shop at the top. Exceptions go to ExceptionHandler, and whatever was built so far is returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
    /// <summary>
    /// 客服记录表
    /// </summary>
    public class CustomerServiceRecordBll : CustomerServiceRecord
    {
        /// <summary>
        /// Empty when built with the parameterless constructor; passed on to the helper BLLs and to
        /// CustomerServiceConnect created inside the methods.
        /// </summary>
        private string _dbName;
        private CustomerServiceRecordDal dal;

        /// <summary>
        /// 构造函数
        /// </summary>
        public CustomerServiceRecordBll()
        {
            _dbName = "";
            this.dal = new CustomerServiceRecordDal();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CustomerServiceRecordBll(string dbName)
        {
            _dbName = dbName;
            this.dal = new CustomerServiceRecordDal(dbName);
        }

        /// <summary>
        /// 获取未读消息数量
        /// </summary>
        public int GetNotReadCount(string where)
        {
            // The caller composes the where clause; it is passed to the DAL unchanged.
            return this.dal.GetNotReadCount(where);
        }

        /// <summary>
        /// 获取用户关联的店铺列表
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="Counts"></param>
        /// <returns></returns>
        public List<CustomerServiceShop> GetCustomerServiceShopList(Guid customerId, int pageSize, int pageIndex, out int Counts)
        {
            // Assigned before the try so that the out parameter has a value on the catch path,
            // where the DAL call may not have run.
            Counts = 0;
            AccountBll mAccountBll = new AccountBll();
            CustomerDataBll customerBll = new CustomerDataBll(_dbName);
            CompanyData companyBll = new CompanyData(_dbName);
            List<CustomerServiceShop> csShopList = new List<CustomerServiceShop>();
           
            try
            {
                //默认头像
                string defaultHeadUrl = "/Content/images/noImage200.png";
                //获取列表
                string whereString = string.Format(" CustomerId='{0}'", customerId);
                string orderString = "SendTime DESC";
                // Counts is filled here by the DAL, so it can hold the total even when the method
                // later returns an empty list.
                DataTable resultDt = dal.GetCustomerServiceShopList(whereString, orderString, pageSize, pageIndex, out Counts);

                //获取当前用户
                Model.CustomerData customerItem = customerBll.GetModel(customerId);
                // If the customer does not exist, the method returns no rows, even though Counts
                // may already be non-zero.
                if (customerItem == null)
                {
                    return csShopList;
                }

                //获取当前用户所属企业
                Model.CompanyData company = companyBll.GetModel(string.Format(" ManufacturersId='{0}'", customerItem.ManufacturersId));

                //格式化数据
                if (resultDt != null)
                {
                    foreach (DataRow dataRow in resultDt.Rows)
                    {
                        CustomerServiceShop item = new CustomerServiceShop();
                        item.ShopId = Transform.TransGuid(dataRow["ShopId"].ToString());
                        item.ShopType = Transform.TransInt32(dataRow["ShopType"].ToString());
                        item.SendContent = dataRow["SendContent"].ToString();
                        item.SendTime = Transform.TransDateTime(dataRow["SendTime"].ToString());
                        item.NoReadCount = Transform.TransInt32(dataRow["NoReadCount"].ToString());

                        // Type 2 rows take their name and head image from the supplier columns of
                        // the DAL result. The image path is built under the customer's
                        // ManufacturersId with the shop id as owner; with no image, the default
                        // picture is used.
                        if (item.ShopType == 2)
                        {
                            string platformHeadImg = dataRow["SupplierHeadImg"].ToString();
                            item.ShopName = dataRow["SupplierServiceName"].ToString();
                            if (!string.IsNullOrEmpty(platformHeadImg))
                            {
                                item.ShopImg = SystemPath.AttachmentRelativePath(customerItem.ManufacturersId, item.ShopId, AttachmentCategory.store_headimage, item.ShopId.ToString()) + @"/" + platformHeadImg;
                            }
                            else
                            {
                                item.ShopImg = defaultHeadUrl;
                            }
                        }
                        else
                        {
                            //获取关联的企业信息
                            if (company.ManufacturersId != item.ShopId)
                            {
                                Model.CompanyData supplierModel = companyBll.GetModel(string.Format(" ManufacturersId='{0}'", item.ShopId)) ?? new Model.CompanyData ();
                                item.ShopName = supplierModel.Name;
                                if (string.IsNullOrEmpty(supplierModel.AppLogoImg))
                                {
                                    item.ShopImg = SystemPath.AttachmentRelativePath(company.ManufacturersId, company.ManufacturersId, AttachmentCategory.Company, company.IdStr) + @"/" + company.AppLogoImg;
                                }
                                else
                                {
                                    item.ShopImg = SystemPath.AttachmentRelativePath(company.ManufacturersId, supplierModel.ManufacturersId, AttachmentCategory.Company, supplierModel.IdStr) + @"/" + supplierModel.AppLogoImg;
                                }
                            }
                            else
                            {
                                item.ShopName = company.Name;
                                item.ShopImg = SystemPath.AttachmentRelativePath(company.ManufacturersId, company.ManufacturersId, AttachmentCategory.Company, company.IdStr) + @"/" + company.AppLogoImg;
                            }
                        }

                        // Keeps the resolved name, because the page-1 step below may overwrite
                        // ShopName with the fixed label.
                        item.ShopRealName = item.ShopName;
                        csShopList.Add(item);
                    }
                }

                //处理显示格式问题
                if (pageIndex == 1)
                {
                    // Appending the current millisecond (0–999) varies the image URL from one
                    // request to the next.
                    string headImgUrl = "/Content/images/kfhead.png?t=" + System.DateTime.Now.Millisecond;
                    CustomerServiceShop shopItem = csShopList.FirstOrDefault(t => t.ShopId == customerItem.ParentId);
                    if (shopItem != null )//客服记录里有所属店铺
                    {
                        shopItem.ShopName = "店铺客服";
                        shopItem.ShopImg = headImgUrl;
                        // Removing the item before the Insert below moves it to the top rather
                        // than listing it twice.
                        csShopList.Remove(shopItem);//取出来，添加到顶部
                    }
                    else
                    {
                        // The placeholder has no unread messages and "-" as content; ShopRealName
                        // is left unset.
                        shopItem = new CustomerServiceShop() { ShopId = customerItem.ParentId, ShopName = "店铺客服", ShopImg = headImgUrl, NoReadCount = 0, SendContent = "-" };
                    }
                    csShopList.Insert(0, shopItem);
                }
            }
            catch (Exception e)
            {
                // Items added before the exception stay in the returned list.
                BraveRel.Comm.ExceptionHandler.HandleException(e);
            }
            return csShopList;
        }

        /// <summary>
        /// 更新客服记录聊天状态
        /// </summary>
        public bool UpdateRecordState(Guid customerId, bool flag)
        {
            //更新物理记录
            string where = string.Format("((SenderUserId='{0}' AND Remark='user') OR (TargetUserId='{1}' AND Remark='kefu')) AND IsPlatform={2}", customerId, customerId, (flag ? 0 : 1));
            // Records are marked with Release=0 rather than removed.
            string strSet = " Release=0 ";
            this.Update(strSet, where);

            //删除店铺连接
            CustomerServiceConnect csConnect = new CustomerServiceConnect(this._dbName);
            // All of the customer's shop connections are deleted whatever flag is. Neither the
            // update result nor the delete result is checked, so the method returns true.
            csConnect.DeleteByWhere(string.Format("CustomerId='{0}'", customerId));
            
            return true;
        }

        #region 界面展示所用的专用方法
        /// <summary>
        /// 获取店铺名称
        /// </summary>
        public string GetShopName(Guid shopAffidataId, Guid customerId, bool isSupplier)
        {
           // "-" is returned only when a lookup throws first; a lookup that finds nothing yields
           // the empty model's name instead.
           string result = "-";

            CustomerDataBll customerBll = new CustomerDataBll(_dbName);
            SupplierBll supplierBll = new SupplierBll(_dbName);
            CompanyDataBll companyBll = new CompanyDataBll(_dbName);
           try
           {
               // isCs chooses between naming the chat partner and naming the customer's parent
               // company.
               bool isCs = false;
               Model.CustomerData customerItem = customerBll.GetModel(customerId) ?? new Model.CustomerData();//获取当前用户
               // A customer whose ManufacturersId equals ParentId uses its own IsConnectSupplier
               // flag. Any other customer needs both its parent's flag and its own. Example:
               // parent false and own true gives isCs false.
               if (customerItem.ManufacturersId == customerItem.ParentId)//自主开发员
               {
                   isCs = customerItem.IsConnectSupplier;
               }
               else
               {
                   Model.CustomerData parentCustomerItem = customerBll.GetModel(customerItem.ParentId) ?? new Model.CustomerData();//获取父级
                   if (parentCustomerItem.IsConnectSupplier)
                   {
                       isCs = customerItem.IsConnectSupplier;
                   }
                   else
                   {
                       isCs = false;
                   }
               }

               if (isCs)
               {
                   // isSupplier picks the supplier's customer-service name or the company name,
                   // both keyed by shopAffidataId.
                   if (isSupplier)
                   {
                       Model.Supplier supplierModel = supplierBll.GetModel(shopAffidataId) ?? new Model.Supplier();
                       result = supplierModel.CustomerServiceName;
                   }
                   else
                   {
                       Model.CompanyData companyModel = companyBll.GetModel(string.Format(" ManufacturersId='{0}'", shopAffidataId)) ?? new Model.CompanyData();
                       result = companyModel.Name;
                   }
               }
               else
               {
                   // Without the flag, the parent company's name is shown and shopAffidataId is
                   // ignored.
                   Model.CompanyData companyModel = companyBll.GetModel(string.Format(" ManufacturersId='{0}'", customerItem.ParentId)) ?? new Model.CompanyData();
                   result = companyModel.Name;
               }
           }
           catch (Exception e)
           {
               Comm.ExceptionHandler.HandleException(e);
           }
           return result;
       }
        #endregion

    }
}
