/*
 * Generates column metadata rows for a type. Each entry from ClassAttribute.GetPropertieName
 * becomes a Model.TableColumn row unless a row with the same table and field name already exists.
 * The number of rows added is returned.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using BraveRel.Comm;
namespace BraveRel.DAL
{
	/// <summary>
	/// 数据访问类:TableColumn
	/// </summary>
	public class TableColumnDal:TableColumn
	{
		private string _dbName;

        /// <summary>
        /// 默认的构造方法
        /// </summary>
        public TableColumnDal()
        {
            _dbName = "";
        }
        /// <summary>
        /// 带参数的构造方法，指定连接的数据库。
        /// </summary>
        /// <param name="dbkey"></param>
        public TableColumnDal(string dbkey)
            : base(dbkey)
        {
            _dbName = dbkey;
        }

        /// <summary>
        /// 根据实体属性的描述表格逻辑信息
        /// </summary>
        public int Generate(Type type)
        {
            // One id is drawn per call, so every row added in the same Generate call shares this
            // TableId.
            long tableId = GetRandomId.CreateModelId();
            int num = 0;
            Dictionary<string, string> keyValue = ClassAttribute.GetPropertieName(type);
            foreach (string key in keyValue.Keys)
            {
                string remark = keyValue[key];
                string TableName = key;
                string fieldName = type.Name;
                // The filter matches TableName against type.Name and FieldName against the
                // dictionary key. Rerunning Generate on an unchanged type therefore adds nothing
                // and returns 0.
                if (!Exists(string.Format("TableName='{0}' and FieldName='{1}'", fieldName, TableName)))//如果字段不存在
                {
                    Model.TableColumn model = new Model.TableColumn();
                    model.TableId = tableId;
                    model.TableName = fieldName;
                    model.FieldCaption = remark;
                    model.FieldName = TableName;
                    model.SortNumber = 1;
                    if (Add(model))
                    {
                        num++;
                    }
                }
            }
            return num;
        }
    }
}
