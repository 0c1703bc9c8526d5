/*
 * Defines tree-shaped result objects for product categories, scene categories and areas. Each node
 * lists its children in a menus list of its own type, and each wrapper holds the top-level list.
 * Flags such as release, isChild and isAgency are strings, not bools.
 */
using System.Collections.Generic;
namespace BraveRel.Model
{
    public class productCategoryObj
    {
        public string id { get; set; }
        public string levelNum { get; set; }
        public string name { get; set; }
        public string release { get; set; }
        public string categoryImg { get; set; }
        public string categoryPosterImg { get; set; }
        public string originalCategoryImg { get; set; }
        public string isChild { get; set; }
        public string isAgency { get; set; }
        public string customerId { get; set; }
        /// <summary>
        /// menus is null until assigned, so a leaf can come out as null or as an empty list,
        /// depending on how it was built.
        /// </summary>
        public List<productCategoryObj> menus { get; set; }
    }
    public class productCategoryReturnObj
    {
        public List<productCategoryObj> menus { get; set; }
    }

    public class SceneCategoryReturnObj
    {
        public List<SceneCategoryObj> menus { get; set; }
    }
    public class SceneCategoryObj
    {
        public string id { get; set; }
        public string levelNum { get; set; }
        public string name { get; set; }
        public List<SceneCategoryObj> menus { get; set; }
    }

    public class attributionAreaObj
    {
        public string id { get; set; }
        public string levelNum { get; set; }
        public string name { get; set; }
        public string release { get; set; }

        public List<attributionAreaObj> menus { get; set; }

    }

}
