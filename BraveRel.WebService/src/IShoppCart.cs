/*
 * Declares an internal shopping-cart contract. Cart rows are addressed by a long CartId in Delete,
 * UpdateData, CheckAndUpdate and GetModels, but by a string cartid in UpdatePrice, updateCartUnit,
 * GetCartItem and ChechSalesPresellMaxOrMinCount. A caller holding one form must convert it for
 * the other members. Quantities are decimal count in UpdateData and CheckAndUpdate but strings
 * (buyNum or count) in the insert members. System supplies Guid and BraveRel.Model supplies
 * ShoppingCartData.
 */
using System;
using BraveRel.Model;

namespace BraveRel.WebService
{
    interface IShoppCart
    {
        //提交订单发起的购物车重新计算价格，加入购物车时，所需的购物车
        string BatchInsertCart(string dbkey, string customerid, string sysUserId, string productJson);

        //购物车新增
        string InsertCart(string dbkey, string pid, string buyNum, string customerId, string sysUserId, string unitId,bool isSuplier);

        //购物车新增（含个性化商品）
        string InsertCartContainsCustomProduct(string dbkey, string pid, string buyNum, string customerid,string sysUserId,string unitId,bool isSupplier,string CustomSpecs);


         //购物车新增
        string InsertCartContainsLiveProduct(string dbkey, string pid, string count, string customerid, string sysUserId, string unitId, bool isSupplier, string CustomSpecs,string liveId);



        //购物车删除
        bool Delete(string dbkey, long CartId);

        //清空购物车
        int DeleteWhere(string dbkey, string customerId);

        //更新购物车
        bool UpdateData(string dbkey, long CartId, decimal count, string remark);


        //更新购物车价格
        string UpdatePrice(string dbkey, string CustomerId, string cartid, bool isMancOrder, bool IsSeachNoStartSalesPresell);

        //更新购物车 - 检查购买数量
        string CheckAndUpdate(string dbkey, long CartId, decimal count, string remark);

        //更新购物车单位 
        string updateCartUnit(string dbkey, string unitId, string cartid, string unitJson, bool isMancOrder,bool IsSeachNoStartSalesPresell);



        //购物车列表
        string GetCartList(string dbkey, string customerId, string type, string selectJsonData, string bugNowJsonData,bool isMancOrder,bool IsSeachNoStartSalesPresell);

        //购物车列表
        string GetCartItem(string dbkey, string cartid);

        //订单确认页面列表
        string GetConfirmOrderList(string dbkey, string customerId, string type, string selectJsonData, string bugNowJsonData, string conPonid,bool IsSeachNoStartSalesPresell);


        //购物车wherer
        ShoppingCartData GetModels(string dbkey, long cartId);
        /// <summary>
        /// Takes mid rather than dbkey and returns the count as a plain int.
        /// </summary>
        int ReturnCartCount(string mid, string CustomerId);//获取购物车数量


        /// <summary>
        /// CustomerId is a Guid here, while every other member takes the customer as a string. The
        /// carts are selected through the single idstr string.
        /// </summary>
        string updateCartState(string dbkey, string idstr, Guid CustomerId, bool isCalculation, bool isMancOrder, bool IsSeachNoStartSalesPresell);

        string CheckProductMaxOrMinCount(string dbkey, string customerId,string type, bool isMancOrder,bool IsSeachNoStartSalesPresell);


        //检查是否超过限时特卖起订量和限购量
        string ChechSalesPresellMaxOrMinCount(string dbkey, string cartId, string buyNum);

        string ProductReorder(string dbkey, string orderId,string customerId,string sysUserId);

        /// <summary>
        /// IsReplace is passed as a string, not a bool, followed by the IsSeachNoStartSalesPresell
        /// flag.
        /// </summary>
        string ProductReorderContainsCustomProduct(string dbkey, string orderId, string customerId, string sysUserId, string IsReplace, bool IsSeachNoStartSalesPresell);
    }
}
