namespace BraveRel.Model
{
    /// <summary>
    /// Web API 的 JSON 应答：Result、Message 与 T 类型的业务数据（同 AgencyApiJsonBase&lt;T&gt; 的 BizData）。
    /// Users: BLL OpenBLL/WebApiBll.cs, 006 ERPDocking/ZalreRelService.asmx.cs, OpenService.asmx.cs
    /// </summary>
    public class ApiJsonBase<T>
    {
        public bool Result { set; get; }
        public string Message { set; get; }
        public T BizData { set; get; }
    }
}
