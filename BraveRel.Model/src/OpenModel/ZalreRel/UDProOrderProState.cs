namespace BraveRel.Model.OpenModel.ZalreRel
{
    /// <summary>
    /// 改单商品状态（OrderInfoProduct.State：0 取消商品 1 新增 2 修改）
    /// Users: BLL OpenBLL/ZalreRelBll.cs (compared with the int State)
    /// </summary>
    public static class UDProOrderProState
    {
        public const int Delete = 0;
        public const int Add = 1;
        public const int Eidt = 2;
    }
}
