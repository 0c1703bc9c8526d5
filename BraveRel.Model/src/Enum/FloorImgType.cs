namespace BraveRel.Model.Enum
{
    /// <summary>
    /// APP楼层类型
    /// </summary>
    public enum FloorImgType
    {
        /// <summary>
        /// 楼层实例图片
        /// </summary>
        FloorType0 = 0,
        /// <summary>
        /// 一格
        /// </summary>
        FloorType1 = 1,

        /// <summary>
        /// 二格
        /// </summary>
        FloorType2 = 2,

        /// <summary>
        /// 三格
        /// </summary>
        FloorType3 = 3,

        /// <summary>
        /// 四格
        /// </summary>
        FloorType4 = 4,

        /// <summary>
        /// 五格
        /// </summary>
        FloorType5 = 5,

        /// <summary>
        /// 六格
        /// </summary>
        FloorType6 = 6,

        /// <summary>
        /// 七格
        /// </summary>
        FloorType7 = 7,

        /// <summary>
        /// 八格
        /// </summary>
        FloorType8 = 8,

        /// <summary>
        /// 九格
        /// </summary>
        FloorType9 = 9,
        /// <summary>
        /// 十格
        /// </summary>
        FloorType10 = 10,
        /// <summary>
        /// 十一格
        /// </summary>
        FloorType11 = 11,
        /// <summary>
        /// 十二格
        /// </summary>
        FloorType12 = 12,
        /// <summary>
        /// 十三格
        /// </summary>
        FloorType13 = 13,
        /// <summary>
        /// 十四格
        /// </summary>
        FloorType14 = 14,
        /// <summary>
        /// 十五格
        /// </summary>
        FloorType15 = 15,
        /// <summary>
        /// 十六格
        /// </summary>
        FloorType16 = 16,
        /// <summary>
        /// 十七格
        /// </summary>
        FloorType17 = 17,
        /// <summary>
        /// 十八格
        /// </summary>
        FloorType18 = 18,
        /// <summary>
        /// 十九格
        /// </summary>
        FloorType19 = 19,
        /// <summary>
        /// 二十格
        /// </summary>
        FloorType20 = 20,
        /// <summary>
        /// 21格
        /// </summary>
        FloorType21 = 21,
        /// <summary>
        /// 22格
        /// </summary>
        FloorType22 = 22,
        /// <summary>
        /// 23格
        /// </summary>
        FloorType23 = 23,
        /// <summary>
        /// 24格
        /// </summary>
        FloorType24 = 24,
        /// <summary>
        /// 25格
        /// </summary>
        FloorType25 = 25,
        /// <summary>
        /// 26格
        /// </summary>
        FloorType26 = 26
    }
}
