/*
 * Pairs a Guid Mid with a flag marking the image as original.
 */
using System;

namespace BraveRel.Model.Partial
{
    public class ManuImgOriginal
    {
        public Guid Mid { get; set; }

        //是否为原始图片
        public bool IsOriginal { get; set; }
    }
}
