/*
 * Marks an enum field with one text tag, set in the constructor and read back through Tag.
 */
using System;

namespace Renrafen.ToolBox.IDao
{
    /// <summary>
    /// 枚举项的说明
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    class EnumItemTagAttribute : Attribute
    {
        public EnumItemTagAttribute(string tag)
        {
            Tag = tag;
        }

        public string Tag { get; private set; }
    }
}
