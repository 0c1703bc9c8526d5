/*
 * Codes for the target kind of a floor detail link, numbered without gaps from 0 to 20.
 */
namespace BraveRel.Model.Enum
{
    /// <summary>
    /// 楼层明细链接类型（FloorDetail.Type）
    /// Users: BraveRel.BLL/src/FloorBLL.cs
    /// </summary>
    public enum LinkType
    {
        /// <summary>
        /// Zero is the enum default, so a Type that is left unset or stored as 0 reads as Null.
        /// </summary>
        Null = 0,
        Product = 1,
        RichText = 2,
        Campaign = 3,
        Vouchers = 4,
        RedPacket = 5,
        FightGroup = 6,
        Bargain = 7,
        Ballot = 8,
        ActivityEgg = 9,
        ActivityScratch = 10,
        ActivityWX = 11,
        Invest = 12,
        Cooperative = 13,
        Leader = 14,
        Live = 15,
        MaterialProduct = 16,
        PageViewpoint = 17,
        ClassGloryMaterial = 18,
        ClassLeaderMaterial = 19,
        ClassTeacherMaterial = 20
    }
}
