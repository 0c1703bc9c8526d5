using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
namespace BraveRel.Model
{
    /// <summary>
    /// 浏览足迹
    /// </summary>
    public class FootPrint
    {
        /// <summary>
        /// 日期
        /// </summary>
        public string dataTime { get; set; }

        /// <summary>
        /// 当日浏览产品
        /// </summary>

        public List<Object> myFootprintData { get; set; }


    }
}
