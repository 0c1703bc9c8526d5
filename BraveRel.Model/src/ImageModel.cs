/*
 * Plain data shapes for image work: ImageDetectModel pairs a 64-bit log_id with an ImagePosition
 * rectangle, while ImagePreviewData and ImagePreviewParam carry the same five preview fields and
 * differ only in the casing of itemId versus ItemId.
 */
using System;

namespace BraveRel.Model
{
    public class ImageDetectModel
    {
        public Int64 log_id { get; set; }
        /// <summary>
        /// 图片坐标
        /// </summary>
        public ImagePosition result { get; set; }
    }

    /// <summary>
    /// A rectangle given by its top-left corner and its size, so left 10 with width 50 puts the
    /// right edge at 60.
    /// </summary>
    public class ImagePosition
    {
        public int width { get; set; }
        public int top { get; set; }
        public int left { get; set; }
        public int height { get; set; }
    }

    public class ImagePreviewData
    {
        public Guid ManufacturersId { get; set; }
        public Guid QuarazoDataId { get; set; }
        public string ItemId { get; set; }
        public string ImageName { get; set; }
        public int Category { get; set; }
    }

    public class ImagePreviewParam
    {
        public string itemId { get; set; }
        public Guid ManufacturersId { get; set; }
        public Guid QuarazoDataId { get; set; }
        public string ImageName { get; set; }
        public int Category { get; set; }
    }
}
