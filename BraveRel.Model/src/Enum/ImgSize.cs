namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 图片大小
    /// </summary>
    public enum ImgSize
    {
        /// <summary>
        /// 空
        /// </summary>
        Null = 0,
        /// <summary>
        /// 60
        /// </summary>
        S = 60,

        /// <summary>
        /// 冼图时候80*45
        /// </summary>
        S_169 = 8045,
        
        /// <summary>
        /// 200
        /// </summary>
        M = 200,

        /// <summary>
        /// /冼图时候240*135
        /// </summary>
        M_169 =240135,

        /// <summary>
        /// 400
        /// </summary>
        L = 400,

        /// <summary>
        /// 冼图时候400*225
        /// </summary>
        L_169 = 400225,
        /// <summary>
        /// 600
        /// </summary>
        XL = 600,
        /// <summary>
        /// 冼图时候560*315
        /// </summary>
        XL_169 = 560315,
        /// <summary>
        /// 800
        /// </summary>
        XXL = 800,
        /// <summary>
        /// 冼图时候720*405
        /// </summary>
        XXL_169 = 720405,
        /// <summary>
        /// 1500
        /// </summary>
        XXXL = 1500,
        /// <summary>
        /// 楼层banner图
        /// </summary>
        LMA = 1216,
        原图 = 1,
        Bmiddle = 2,
        Default = 3,
        Img100_100 = 4,
        Img400_400 = 5,
        Size120 = 6,
        Size400 = 7,
        Size_200X200 = 9,
        Size_400X400 = 10,
        img200 = 11,
        thumbnail = 12
    }
}
