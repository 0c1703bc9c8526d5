namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 图片格式
    /// </summary>
    public enum ImgFormat
    {
        /// <summary>
        /// Values start at 1, so default 0 names no format.
        /// </summary>
        Jpg =1,
        Png =2,
        Gif =3,
        // Comm ImageHelper writes the lower-case names; same values.
        jpg = Jpg,
        png = Png,
        gif = Gif
    }
}
