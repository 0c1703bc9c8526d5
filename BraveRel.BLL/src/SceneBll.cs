/*
 * Scene business logic on top of the Scene model, where scenes form a tree through each item's
 * Parent id. Most tree work loads the full list once with GetModelList and walks it recursively in
 * memory. Deletion gathers a scene plus its descendants and blocks if any of them is referenced by
 * attachment data for the given affiliation and category; otherwise it deletes them together.
 * Per-manufacturer hide state lives in SceneCustom rows: HideScene creates or updates them, and
 * UpdateParentHide clears the hidden flag along a scene's ancestor chain.
 */
using System;
using BraveRel.Model;
using BraveRel.Model.Enum;
using System.Collections.Generic;
using System.Linq;
using BraveRel.DAL;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    /// <summary>
    /// 场景表
    /// </summary>
    public class SceneBll : Scene
    {
        /// <summary>
        /// Kept so the attachment data-access objects created later in MoveScene and CheckAndDelete
        /// use the same database name as sceneDal.
        /// </summary>
        private string _dbName;
        //链接各自的数据源
        private SceneDal sceneDal;
        /// <summary>
        /// Created inside MoveScene and CheckAndDelete rather than in the constructors.
        /// </summary>
        private AttachmentOtherDataDal attachmentOtherDal;
        private AttachmentOtherDataBll attachmentOtherBll;

        public SceneBll()
        {
            _dbName = "";
            sceneDal = new SceneDal();
        }
        /// <summary>
        /// 场景表
        /// </summary>
        public SceneBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            sceneDal = new SceneDal(dbName);
        }
        /// <summary>
        /// 获取属性最大值
        /// </summary>
        public int GetOrderIndexMax(string wheres)
        {
            return sceneDal.GetOrderIndexMax(wheres);
        }
        /// <summary>
        /// 移动场景
        /// </summary>
        /// <param name="oldId">当前场景Id</param>
        /// <param name="newId">移动场景Id</param>
        public bool MoveScene(Guid oldId, Guid newId)
        {
            attachmentOtherDal = new AttachmentOtherDataDal(_dbName);
            // Rewrites attachment rows from oldId to newId. The first string is the assignment and
            // the second is the condition, matching how Update is called in SecondPageActivityBll.
            bool result = attachmentOtherDal.Update(string.Format("[ItemId] = '{0}'", newId), string.Format("[ItemId] = '{0}'", oldId));
            if (result)
            {
                attachmentOtherBll = new AttachmentOtherDataBll();
                GetModel(newId);
                var item = attachmentOtherBll.GetModelList(string.Format("[ItemId] = '{0}' and Category={1}", newId, (int)SceneCategory.Material));
            }
            // The returned value reflects only the attachment update above.
            return result;
        }
        /// <summary>
        /// 根据ID,更新添加/编辑排序号
        /// </summary>
        /// <param name="id">唯一标识</param>
        public bool UpdateSort(Guid id)
        {
            return sceneDal.UpdateSort(id);
        }
        /// <summary>
        /// 添加场景分类排序号
        /// </summary>
        public bool UpdateSort(Model.Scene model)
        {
            return sceneDal.UpdateSort(model);
        }
        /// <summary>
        /// 检查关联并删除
        /// </summary>
        public ReturnData CheckAndDelete(Guid id, Guid affiliationId, int category)
        {
            attachmentOtherDal = new AttachmentOtherDataDal(_dbName);
            var returnData = new ReturnData();
            bool flag = true;
            // Holds the scene plus all its descendants; the same list drives both the usage check
            // and the delete.
            var childIds = new List<Guid>();
            //先获取子级维度
            var modelList = GetModelList();
            // The scene itself goes first, then every descendant from GetChildId, so the whole
            // subtree is covered.
            childIds.Add(id);
            childIds.AddRange(GetChildId(id, modelList));
            // Stops at the first id referenced by an attachment row matching affiliationId and
            // category. For ids [A, B, C] with only B in use, A is checked, B sets flag to false,
            // and C is never queried.
            for (int i = 0; i < childIds.Count(); i++)
            {
                if (attachmentOtherDal.Exists(string.Format("[ItemId]='{0}' And [ManufacturersId] = '{1}' And Category ='{2}'", childIds[i], affiliationId, category)))
                {
                    flag = false;
                    break;
                }
            }
            if (!flag)
            {
                // Returns at once without deleting anything in the subtree.
                returnData.Message = "该场景类别或子类别正在使用，请先把类别下的场景移动到其他类别后再删除";
                return returnData;
            }
            else
            {
                // One DAL call removes all collected ids, scoped to the same affiliation and
                // category used in the check.
                if (sceneDal.DeleteOwnAndChild(childIds, affiliationId, category))
                {
                    returnData.Result = true;
                }
                else
                {
                    returnData.Message = ("删除失败，刷新重试");
                }
            }
            return returnData;
        }

        /// <summary>
        /// Depth-first, so each child's id is followed immediately by its own descendants' ids. For
        /// A with children B (whose child is D) and C, the result is [B, D, C], with sibling order
        /// taken from sourceList. Parent links are expected to form a tree without cycles.
        /// </summary>
        static List<Guid> GetChildId(Guid id, List<Model.Scene> sourceList)
        {
            List<Guid> guidList = new List<Guid>();
            var tempList = sourceList.Where(a => a.Parent == id).ToList();
            for (int j = 0; j < tempList.Count(); j++)
            {
                guidList.Add(tempList[j].Id);
                guidList.AddRange(GetChildId(tempList[j].Id, sourceList));
            }
            return guidList;
        }

        /// <summary>
        /// 获取子级维度
        /// </summary>
        public List<Model.Scene> GetChild(Guid id)
        {
            // Reads the whole scene table once and reuses it for the recursive walk.
            List<Model.Scene> sourceList = GetModelList();
            // When id has no children, the result is the scene itself, or an empty list if no
            // scene has that id.
            if (sourceList.Where(a => a.Parent == id).ToList().OrderBy(a => a.OrderIndex).ToList().Count() == 0)
            {
                var modle = GetModel(id);
                if (modle == null)
                {
                    return new List<Model.Scene>();
                }
                return new List<Model.Scene>() { modle };
            }
            // When children exist, the scene itself is not included, only its descendants.
            return GetChild(id, sourceList);
        }
        /// <summary>
        /// 获取子级维度
        /// </summary>
        public List<Model.Scene> GetChild(Guid id, List<Model.Scene> sourceList)
        {
            List<Model.Scene> SceneList = new List<Model.Scene>();
            // Same depth-first walk as GetChildId, but siblings are sorted by OrderIndex and full
            // models are returned. For A's children C (OrderIndex 2) and B (OrderIndex 1, with
            // child D), the result is [B, D, C].
            var tempList = sourceList.Where(a => a.Parent == id).OrderBy(a => a.OrderIndex).ToList();
            for (int j = 0; j < tempList.Count(); j++)
            {
                SceneList.Add(tempList[j]);
                SceneList.AddRange(GetChild(tempList[j].Id, sourceList));
            }
            return SceneList;
        }
        /// <summary>
        /// 获取父级维度
        /// </summary>
        public List<Model.Scene> GetParent(Model.Scene item, List<Model.Scene> sourceList)
        {
            List<Model.Scene> SceneList = new List<Model.Scene>();
            SceneList.Add(item);
            // The result is item first, then its parent, grandparent and so on. The walk stops at
            // the first Parent id that has no match in sourceList.
            var parent = sourceList.Where(a => a.Id == item.Parent).FirstOrDefault();
            if (parent != null)
            {
                SceneList.AddRange(GetParent(parent, sourceList));
            }
            return SceneList;
        }

        /// <summary>
        /// 隐藏会显示默认场景
        /// </summary>
        public bool HideScene(Guid manufacturersId, string sceneIds, bool flag)
        {
            // This instance is used only to reach the SceneCustom query, add and update methods.
            var temp = new SceneCustom();
            // Ids arrive comma-separated and empty pieces are dropped. If no ids remain, the
            // method returns false before any storage access.
            var sceneIdAarry = sceneIds.Split(new string[] { ",", }, StringSplitOptions.RemoveEmptyEntries);
            if (sceneIdAarry.Length == 0) return false;

            // Loads the existing custom rows for this manufacturer and these scenes in one query,
            // passing each id through Transform.TransGuid before joining it into the IN list.
            var sceneCustomModelList = temp.GetModelList(string.Format("ManufacturersId='{0}' AND SceneId IN ('{1}')", manufacturersId, string.Join("','", sceneIdAarry.Select(t => Transform.TransGuid(t)))));

            foreach (var sceneId in sceneIdAarry)
            {
                // Compares lower-cased strings so the input id's letter case does not matter.
                var sceneCustomModel = sceneCustomModelList.FirstOrDefault(t => t.SceneId.ToString().ToLower() == sceneId.ToLower());
                // With no row yet, a new one is added carrying the requested flag; otherwise the
                // existing row's flag and time are overwritten.
                if (sceneCustomModel == null)
                {
                    sceneCustomModel = new Model.SceneCustom();
                    sceneCustomModel.Id = GetRandomId.CreateModelId();
                    sceneCustomModel.ManufacturersId = manufacturersId;
                    sceneCustomModel.SceneId = Transform.TransGuid(sceneId);
                    sceneCustomModel.IsHide = flag;
                    sceneCustomModel.UpdateTime = DateTime.Now;

                    temp.Add(sceneCustomModel);
                }
                else
                {
                    sceneCustomModel.IsHide = flag;
                    sceneCustomModel.UpdateTime = DateTime.Now;
                    temp.Update(sceneCustomModel);
                }
            }
            // The results of Add and Update are not checked; any non-empty id list yields true.
            return true;
        }


        /// <summary>
        /// 更新上级的隐藏状态为显示
        /// </summary>
        public bool UpdateParentHide(Model.Scene item)
        {
            var temp = new SceneCustom();
            // Top-level scenes with a Parent of Guid.Empty skip the update entirely.
            if (item.Parent != Guid.Empty)
            {
                var modelList = GetModelList();
                // The chain from GetParent includes the item itself, so its own hidden row is
                // cleared as well.
                var parentList = GetParent(item, modelList);
                // Only rows currently hidden for this manufacturer are fetched, so rows that are
                // visible or absent are left untouched.
                var sceneCustomModelList = temp.GetModelList(string.Format("ManufacturersId='{0}' AND IsHide=1 AND SceneId IN ('{1}')", item.ManufacturersId, string.Join("','", parentList.Select(t => t.Id))));
                sceneCustomModelList.ForEach(t =>
                {
                    t.IsHide = false;
                });
                foreach (var sceneCustomModel in sceneCustomModelList)
                {
                    temp.Update(sceneCustomModel);
                }
            }
            return true;
        }
    }
}
