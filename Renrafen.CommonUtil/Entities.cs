/*
 * Defines the in-memory shape of a database row. Each entity exposes an EntityCustom holding a
 * table name and an ordered set of Field objects keyed by name without regard to case, which the
 * data layer reads and fills by field name. Bean and BeanWithImg pair a display name with a value
 * (and an image) and show the name through ToString. ValuesConnectUtil joins one field's values
 * from several entities, or a list of strings, into a delimited, optionally quoted list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;

namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 所有数据库实体的基类
    /// </summary>
    public abstract class BaseEntity
    {
        /// <summary>
        /// 实体的字段存储（表名和各字段值）
        /// </summary>
        public abstract EntityCustom EntityCustom { get; }
    }

    /// <summary>
    /// 字段：字段信息和值
    /// </summary>
    public class Field
    {
        public string FieldName { get; set; }
        public object FieldValue { get; set; }
        public DbType FieldType { get; set; }
        public string FieldTypeString { get; set; }
        public string FieldDesc { get; set; }
        public bool IsKey { get; set; }
        public bool AutoIncrease { get; set; }
        public bool Is_Nullable { get; set; }
        public bool HasDefault { get; set; }
        public object DefaultValue { get; set; }

        /// <summary>
        /// 强制赋值
        /// </summary>
        public void ForcibleSetFieldValue(object value)
        {
            FieldValue = value;
        }

        public Field Clone()
        {
            // MemberwiseClone is shallow: FieldValue and DefaultValue still refer to the same
            // objects as the source field.
            return (Field)MemberwiseClone();
        }
    }

    /// <summary>
    /// 实体的字段存储：按字段名（不分大小写）保存值，保持加入的顺序
    /// </summary>
    public class EntityCustom
    {
        private string name;
        /// <summary>
        /// fields keeps insertion order and fieldDic gives case-insensitive lookup. Both must hold
        /// the same Field objects, and SetValue, ClearField and Clone keep them in step.
        /// </summary>
        private List<Field> fields = new List<Field>();
        private Dictionary<string, Field> fieldDic = new Dictionary<string, Field>(StringComparer.OrdinalIgnoreCase);

        public EntityCustom()
        {
        }

        public EntityCustom(string tableName)
        {
            name = tableName;
        }

        /// <summary>
        /// 表名
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Returns the live list, not a copy. A Field added here directly is not in fieldDic, so
        /// the indexer and SetValue would not find it.
        /// </summary>
        public IList<Field> Fields
        {
            get { return fields; }
        }

        /// <summary>
        /// 字段值，没有的字段为 null
        /// </summary>
        public object this[string fieldName]
        {
            get
            {
                Field field;
                // Unknown names yield null, so callers cannot tell a missing field from a field
                // that holds null.
                return fieldDic.TryGetValue(fieldName, out field) ? field.FieldValue : null;
            }
            set { SetValue(fieldName, value); }
        }

        public void SetValue(string fieldName, object value)
        {
            Field field;
            // The first write of a name appends a new field at the end. Later writes in any letter
            // case update that same field and keep its first spelling, so "Id" followed by "ID"
            // yields one field named "Id".
            if (!fieldDic.TryGetValue(fieldName, out field))
            {
                field = new Field();
                field.FieldName = fieldName;
                fieldDic.Add(fieldName, field);
                fields.Add(field);
            }
            // DBNull is stored as null, so values copied from a DataRow read back the same as an
            // unset value.
            field.FieldValue = value == DBNull.Value ? null : value;
        }

        public int GetInt(string fieldName)
        {
            return DataConvert.ToInt(this[fieldName]);
        }

        public string GetString(string fieldName)
        {
            return DataConvert.ToString(this[fieldName]);
        }

        /// <summary>
        /// 字段值为 null 或 DBNull 时返回 null
        /// </summary>
        public string GetStringNull(string fieldName)
        {
            object value = this[fieldName];
            return value == null || value == DBNull.Value ? null : value.ToString();
        }

        public void ClearField()
        {
            fields.Clear();
            fieldDic.Clear();
        }

        public EntityCustom Clone()
        {
            // The copy gets its own list and dictionary, built from cloned fields in the same
            // order, so adding or clearing fields on the copy does not touch the source.
            EntityCustom entity = new EntityCustom(name);
            foreach (Field field in fields)
            {
                Field copy = field.Clone();
                entity.fields.Add(copy);
                entity.fieldDic.Add(copy.FieldName, copy);
            }
            return entity;
        }
    }

    /// <summary>
    /// 连接字段值时的包装字符
    /// </summary>
    public enum WrapCharType
    {
        None,
        /// <summary>
        /// NotWrap is an alias with the same value as None.
        /// </summary>
        NotWrap = None,
        SingleQuote,
        DoubleQuotationMarks
    }

    /// <summary>
    /// 名称和值
    /// </summary>
    public class Bean
    {
        public Bean(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public string Value { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// 带图片的名称和值
    /// </summary>
    public class BeanWithImg
    {
        public BeanWithImg()
        {
        }

        public BeanWithImg(string name, string value, Image img)
        {
            Name = name;
            Value = value;
            Img = img;
        }

        public string Name { get; set; }
        public string Value { get; set; }
        public Image Img { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// 把值连接成 SQL 的值列表
    /// </summary>
    public static class ValuesConnectUtil
    {
        public static string ConnectValuesWithChar(IList<EntityCustom> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            List<string> values = new List<string>();
            foreach (EntityCustom entity in list)
            {
                // GetString turns a missing or null field into an empty string, so every entity
                // contributes exactly one item.
                values.Add(entity.GetString(fieldName));
            }
            return Connect(values, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithComma(IList<string> list, WrapCharType wrapCharType, bool trim)
        {
            return Connect(list, ',', wrapCharType, trim);
        }

        private static string Connect(IEnumerable<string> values, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            string wrap = wrapCharType == WrapCharType.SingleQuote ? "'" : wrapCharType == WrapCharType.DoubleQuotationMarks ? "\"" : "";
            List<string> parts = new List<string>();
            foreach (string value in values)
            {
                string v = value ?? string.Empty;
                if (trim)
                {
                    v = v.Trim();
                }
                // Only single-quote wrapping doubles embedded quotes, so O'Neil becomes 'O''Neil'.
                // Double-quote wrapping leaves inner double quotes as they are.
                if (wrap == "'")
                {
                    v = v.Replace("'", "''");
                }
                parts.Add(wrap + v + wrap);
            }
            // For ["a", " b "] with trim and SingleQuote, the result is 'a','b'. An empty input
            // gives an empty string.
            return string.Join(connectChar.ToString(), parts.ToArray());
        }
    }
}
