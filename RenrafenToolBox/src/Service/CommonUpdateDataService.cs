/*
 * Turns downloaded update text into entities. Each non-blank line is split on | and its values are
 * assigned in order to the given field names, either on a typed entity found by table name or on a
 * generic EntityCustom. The table-to-type map is built once, on first use, by scanning the
 * assembly that holds Tool_productsInfo.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// 处理下载的更新数据：每行一条记录，字段值以|分隔，顺序同fieldName
    /// </summary>
    static class CommonUpdateDataService
    {
        /// <summary>
        /// 表名（不分大小写）对应的实体类型
        /// </summary>
        private static Dictionary<string, Type> _entityTypeDic = null;

        private static Dictionary<string, Type> EntityTypeDic
        {
            get
            {
                if (_entityTypeDic == null)
                {
                    Dictionary<string, Type> dic = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
                    foreach (Type type in typeof(Tool_productsInfo).Assembly.GetTypes())
                    {
                        if (type.IsSubclassOf(typeof(BaseEntity)) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
                        {
                            // Each concrete BaseEntity with a parameterless constructor is
                            // instantiated once just to read its table name; if two types report
                            // the same name, the later one replaces the earlier.
                            dic[((BaseEntity)Activator.CreateInstance(type)).EntityCustom.Name] = type;
                        }
                    }
                    _entityTypeDic = dic;
                }
                return _entityTypeDic;
            }
        }

        /// <summary>
        /// 是否有该表的实体类
        /// </summary>
        public static bool IsEntityName(string tableName)
        {
            return !string.IsNullOrEmpty(tableName) && EntityTypeDic.ContainsKey(tableName);
        }

        public static void OperateUpdateData(string tableName, string[] fieldNames, string data, ref IList<BaseEntity> listEntity)
        {
            foreach (string[] values in GetRows(data))
            {
                // A table name missing from the map makes the dictionary indexer throw
                // KeyNotFoundException; IsEntityName tells whether a name is present.
                BaseEntity entity = (BaseEntity)Activator.CreateInstance(EntityTypeDic[tableName]);
                SetValues(entity.EntityCustom, fieldNames, values);
                listEntity.Add(entity);
            }
        }

        public static void OperateUpdateData(string tableName, string[] fieldNames, string data, ref IList<EntityCustom> listEntity)
        {
            foreach (string[] values in GetRows(data))
            {
                EntityCustom entity = new EntityCustom(tableName);
                SetValues(entity, fieldNames, values);
                listEntity.Add(entity);
            }
        }

        private static IEnumerable<string[]> GetRows(string data)
        {
            foreach (string line in (data ?? string.Empty).Split('\n'))
            {
                if (line.Trim().Length > 0)
                {
                    // The trailing \r is trimmed for CRLF text; e.g. "T01|Pen|\r" gives ["T01",
                    // "Pen", ""].
                    yield return line.TrimEnd('\r').Split('|');
                }
            }
        }

        private static void SetValues(EntityCustom entity, string[] fieldNames, string[] values)
        {
            for (int i = 0; i < fieldNames.Length && i < values.Length; i++)
            {
                // Pairing stops at the shorter array, so extra values are dropped and extra fields
                // stay unset; an empty value becomes null, and only the names are trimmed.
                entity[fieldNames[i].Trim()] = values[i].Length == 0 ? null : values[i];
            }
        }
    }
}
