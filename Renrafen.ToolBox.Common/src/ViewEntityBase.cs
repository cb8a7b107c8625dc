/*
 * A base class for view entities that collects validation messages keyed by lowercase property
 * name and can map each property to the control that edits it. Callers register controls with
 * RelativePropertyToControl and record messages with SetErrInfo. GetError then returns one
 * combined message, plus the control when exactly one mapped control is involved, and ClearError
 * resets the messages.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Common
{
    /// <summary>
    /// 视图所使用的实体基类，提供简单的错误跟踪功能
    /// </summary>
    public class ViewEntityBase
    {
        /// <summary>
        /// key为属性名称，值为错误
        /// </summary>
        Dictionary<string, string> errDic = new Dictionary<string, string>();
        /// <summary>
        /// key为属性名称，值为控件
        /// </summary>
        Dictionary<string, object> relativeDic = new Dictionary<string, object>();

        /// <summary>
        /// 表示公共属性
        /// </summary>
        private static string COMMON = "common";

        /// <summary>
        /// Both fields are filled lazily on the first registration from the runtime type, so the
        /// public properties of a derived class are checked, stored in lowercase.
        /// </summary>
        private string typeName;
        private IList<string> propertyNames;

        /// <summary>
        /// 关联属性到控件
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="control"></param>
        public void RelativePropertyToControl(string propertyName, object control)
        {
            if (string.IsNullOrEmpty(propertyName))
            {
                throw new Exception("属性名称不能为空");
            }
            if (control == null)
            {
                throw new Exception("控件不能为空");
            }

            if (propertyNames == null || typeName == null)
            {
                typeName = GetType().Name;

                propertyNames = new List<string>();
                PropertyInfo[] props = GetType().GetProperties();
                if (props != null && props.Length > 0)
                {
                    for (int i = 0; i < props.Length; i++)
                    {
                        propertyNames.Add(props[i].Name.ToLower());
                    }
                }
            }
            string pname = propertyName.ToLower();
            // Names are compared ignoring case, so "UserName" and "username" share an entry; a
            // later registration for the same property replaces the earlier control.
            if (!propertyNames.Contains(pname))
            {
                throw new Exception(propertyName + "不是类型" + typeName + "的属性");
            }

            relativeDic[pname] = control;

        }

        /// <summary>
        /// A null or empty property name stores the message under the shared common key; a second
        /// message for the same property overwrites the first.
        /// </summary>
        public void SetErrInfo(string errInfo, string propertyName)
        {
            string pname = string.Empty;
            if (string.IsNullOrEmpty(propertyName))
            {
                pname = COMMON;
            }
            else
            {
                pname = propertyName.ToLower();
            }

            errDic[pname] = errInfo;
        }

        public string GetError(out object control)
        {
            control = null;
            if (errDic.Count <= 0)
            {
                return null;
            }

            // A common message takes priority and is returned alone with a null control, even when
            // property messages also exist.
            if (errDic.ContainsKey(COMMON))
            {
                return errDic[COMMON];
            }

            IList<object> controls = new List<object>();
            string errInfos = null;
            foreach (KeyValuePair<string, string> item in errDic)
            {
                if (relativeDic.ContainsKey(item.Key))
                {
                    controls.Add(relativeDic[item.Key]);
                }
                if (string.IsNullOrEmpty(errInfos))
                {
                    errInfos = item.Value;
                }
                else
                {
                    errInfos = errInfos + Environment.NewLine + item.Value;
                }
            }
            // A control is returned only when exactly one message belongs to a mapped property;
            // e.g. errors on two mapped fields give both lines joined by new lines and a null
            // control.
            if (controls.Count == 1)
            {
                control = controls[0];
            }

            return errInfos;
        }

        /// <summary>
        /// Only the messages are cleared; the control mappings and the cached property list stay.
        /// </summary>
        public void ClearError()
        {
            errDic.Clear();
        }
    }
}
