/*
 * Builds lists of template style choices from three enums and matches them to preview images under
 * Content/TemplateStyle. EnumToList turns the PC, APP or SHOP enum into name/value nodes.
 * TemplateStyleList attaches image paths to those nodes, then TemplateStyle narrows and reorders
 * them to the enum values allowed for a floor class. TemplateStyleType separately maps a template
 * id to a comma-separated list of category codes. Both public lookup methods enumerate the image
 * folder, which raises DirectoryNotFoundException if it does not exist.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BraveRel.Model;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using BraveRel.Model.Enum;
using BraveRel.Comm;
namespace BraveRel.DAL
{
    public class TemplateStyleSelect
    {
        /// <summary>
        /// Returns codes 0 to 5, in ascending order, for each style group whose values contain
        /// TemplateId, or an empty string when none do. Each test is a substring search on the
        /// group's values joined with commas. Example: an id found in a PC group and in the shop
        /// group builds "1,5," and the trailing comma is trimmed to "1,5".
        /// </summary>
        public string TemplateStyleType(string AppType,int TemplateId)
        {
            string[] NodeList = System.IO.Directory.GetFiles(SystemPath.PhysicalApplicationPath + "Content/TemplateStyle", "*", SearchOption.AllDirectories);
            EnumToList(AppType.ToUpper());
            int[] PcStyle_0= new int[] { (int)FloorPcTemplate.PcStyle_0};
            int[] PcStyle_1= new int[] { (int)FloorPcTemplate.PcStyle_1, (int)FloorPcTemplate.PcStyle_2, (int)FloorPcTemplate.PcStyle_3 };
            int[] AppStyle_1 = new int[] { (int)FloorAppTemplate.AppStyle_0, (int)FloorAppTemplate.AppStyle_1, (int)FloorAppTemplate.AppStyle_2 };
            int[] AppStyle_2 = new int[] { (int)FloorAppTemplate.ForeseeStyle1 };
            // AppStyle_3 holds the same three members as AppStyle_1, so for an APP request a match
            // on one always adds both code 2 and code 4.
            int[] AppStyle_3 = new int[] { (int)FloorAppTemplate.AppStyle_0, (int)FloorAppTemplate.AppStyle_1, (int)FloorAppTemplate.AppStyle_2 };
            int[] ShopStyle = new int[] { (int)ShopTemplate.ShopStyle_0, (int)ShopTemplate.ShopStyle_1, (int)ShopTemplate.ShopStyle_2, (int)ShopTemplate.ShopStyle_3, (int)ShopTemplate.ShopStyle_4 };
            string ImagPath = "";
            if (string.Join(",", PcStyle_0).Contains(TemplateId.ToString().Trim()))
            {
                ImagPath = ImagPath + "0,";
            }
            if (string.Join(",", PcStyle_1).Contains(TemplateId.ToString().Trim()))
            {
                ImagPath = ImagPath + "1,";
            }
            if (string.Join(",", AppStyle_1).Contains(TemplateId.ToString().Trim()))
            {
                ImagPath = ImagPath + "2,";
            }
            // Codes 3 and 4 are only considered when AppType is APP in any letter case.
            if (AppType.ToUpper() == "APP")
            {
                if (string.Join(",", AppStyle_2).Contains(TemplateId.ToString().Trim()))
                {
                    ImagPath = ImagPath + "3,";
                }
                if (string.Join(",", AppStyle_3).Contains(TemplateId.ToString().Trim()))
                {
                    ImagPath = ImagPath + "4,";
                }
            }
            if (string.Join(",", ShopStyle).Contains(TemplateId.ToString().Trim()))
            {
                ImagPath = ImagPath + "5,";
            }
            //去掉最后一个字符“,”
            if (ImagPath.Length > 0)
            {
                ImagPath = ImagPath.Substring(0, ImagPath.Length - 1);
            }
           
            return ImagPath;
        }
        #region 模板样式
        /// <summary>
        /// 楼层模板样式
        /// </summary>
        /// <param name="FloorClass"></param>
        /// <returns></returns>
        public List<BraveRel.Model.TemplateStyleSelect> TemplateStyleList(int FloorClass, string AppType, int TypeFlag)
        {
            string[] NodeList = System.IO.Directory.GetFiles(SystemPath.PhysicalApplicationPath + "Content/TemplateStyle", "*", SearchOption.AllDirectories);
            // FloorClass 5 always reads the shop enum whatever AppType is. Any other class uses
            // AppType, and an unrecognised AppType yields an empty list that is returned as is.
            List<BraveRel.Model.TemplateStyleSelect> Node = EnumToList(FloorClass == 5 ? "SHOP" : AppType.ToUpper());
            if (Node != null && Node.Count > 0)
            {
                foreach (var item in Node)
                {
                    if (NodeList.Length > 0)
                    {
                        // Every file in the folder and its subfolders is compared against every
                        // node. A file whose name without extension equals the enum member name
                        // sets the node's ImagPath, and a later match overwrites an earlier one.
                        foreach (string str in NodeList)
                        {
                            FileInfo file = new FileInfo(str);
                            if (Directory.Exists(file.DirectoryName))
                            {
                                string NodeValue = file.Name.ToString().Replace(file.Extension, "");
                                if (item.Name == NodeValue)
                                {
                                    item.ImagPath = "../Content/TemplateStyle/" + file.Name.ToString();
                                }
                            }
                        }
                    }
                }
                List<int> styleList = new List<int>();
                // The floor class picks which enum values survive the filter below. A class
                // outside 0 to 5 leaves the list empty, so TemplateStyle returns no nodes. Values
                // are compared by number, so class 0's PcDataPageTemplate value keeps whichever
                // node has the same numeric Value.
                switch (FloorClass)
                {
                    case 0:
                        styleList.Add((int)PcDataPageTemplate.PcStyle_0);
                        break;
                    case 1:
                        styleList.Add((int)FloorPcTemplate.PcStyle_1);
                        styleList.Add((int)FloorPcTemplate.PcStyle_2);
                        styleList.Add((int)FloorPcTemplate.PcStyle_3);
                        break;
                    case 2:
                        styleList.Add((int)FloorAppTemplate.AppStyle_0);
                        styleList.Add((int)FloorAppTemplate.AppStyle_1);
                        styleList.Add((int)FloorAppTemplate.AppStyle_2);
                        break;
                    case 3:
                        styleList.Add((int)FloorAppTemplate.ForeseeStyle1);
                        break;
                    case 4:
                        styleList.Add((int)FloorAppTemplate.AppStyle_0);
                        styleList.Add((int)FloorAppTemplate.AppStyle_1);
                        styleList.Add((int)FloorAppTemplate.AppStyle_2);
                        break;
                    case 5:
                        styleList.Add((int)ShopTemplate.ShopStyle_0);
                        styleList.Add((int)ShopTemplate.ShopStyle_1);
                        styleList.Add((int)ShopTemplate.ShopStyle_2);
                        styleList.Add((int)ShopTemplate.ShopStyle_3);
                        styleList.Add((int)ShopTemplate.ShopStyle_4);
                        break;
                }
                Node = TemplateStyle(Node, styleList);
            }
            return Node;
        }
        /// <summary>
        /// Returns the nodes whose Value equals each entry of EnumValue, in EnumValue's order
        /// rather than NodeList's. Values with no node are skipped, and a repeated value adds the
        /// same node object again. A null or empty EnumValue gives an empty list.
        /// </summary>
        public List<BraveRel.Model.TemplateStyleSelect> TemplateStyle(List<BraveRel.Model.TemplateStyleSelect> NodeList,List<int> EnumValue)
        {
            List<BraveRel.Model.TemplateStyleSelect> Node = new List<Model.TemplateStyleSelect>();
            BraveRel.Model.TemplateStyleSelect TreeNode = null;
            if (EnumValue != null && EnumValue.Count > 0)
            {
                foreach (int vale in EnumValue)
                {
                    // Value holds the enum number as text, so the int is converted with ToString
                    // for an exact string compare.
                    TreeNode = NodeList.Where(x => x.Value == vale.ToString()).FirstOrDefault();
                    if (TreeNode != null)
                    {
                        Node.Add(TreeNode);
                    }
                }
            }
            return Node;
        }

        #region 获取模块对应的名称
        /// <summary>
        /// 获得枚举型的所有项
        /// </summary>
        /// <param name="Flag">枚举类型</param>
        /// <returns></returns>
        public List<BraveRel.Model.TemplateStyleSelect> EnumToList(string Flag)
        {
            List<BraveRel.Model.TemplateStyleSelect> TreeNode = new List<Model.TemplateStyleSelect>();
            // Flag is compared exactly, so callers upper-case it first. Any value other than PC,
            // APP or SHOP returns an empty list.
            if (Flag == "PC")
            {
                // Enum.GetValues yields members sorted by value. Each becomes a node with the
                // member name as Name and its number as Value text; for example, a member equal to
                // 3 gives Value "3".
                foreach (int item in Enum.GetValues(typeof(FloorPcTemplate)))
                {
                    string name = Enum.GetName(typeof(FloorPcTemplate), item);
                    string text = item.ToString();
                    BraveRel.Model.TemplateStyleSelect Temp = new BraveRel.Model.TemplateStyleSelect();
                    Temp.Name = name;
                    Temp.Value = text;
                    TreeNode.Add(Temp);
                }
            }
            else if (Flag == "APP")
            {
                foreach (int item in Enum.GetValues(typeof(FloorAppTemplate)))
                {
                    string name = Enum.GetName(typeof(FloorAppTemplate), item);
                    string text = item.ToString();
                    BraveRel.Model.TemplateStyleSelect Temp = new BraveRel.Model.TemplateStyleSelect();
                    Temp.Name = name;
                    Temp.Value = text;
                    TreeNode.Add(Temp);
                }
            }
            else if (Flag == "SHOP")
            {
                foreach (int item in Enum.GetValues(typeof(ShopTemplate)))
                {
                    string name = Enum.GetName(typeof(ShopTemplate), item);
                    string text = item.ToString();
                    BraveRel.Model.TemplateStyleSelect Temp = new BraveRel.Model.TemplateStyleSelect();
                    Temp.Name = name;
                    Temp.Value = text;
                    TreeNode.Add(Temp);
                }
            }
            return TreeNode;
        }
        #endregion
        #endregion
    }
}
