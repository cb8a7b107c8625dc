/*
 * Base UserControl for a tool's view. It keeps child views in its Controls collection, shows one
 * at a time, and carries the tool's code, caption, image and arguments. DisplayView is the single
 * place that switches views: it keeps or replaces an existing child of the same runtime type and
 * hides the rest. GetHistoryControl steps backward through Controls order from the visible child,
 * and newly added views go to the end of that order. Subclasses implement the InitialTool,
 * OpenTool and CloseTool lifecycle; Close only disposes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Tool
{
    public abstract partial class ToolViewBase : UserControl
    {
        /// <summary>
        /// Never null, because the Code setter stores either a trimmed value or string.Empty.
        /// </summary>
        private string code = string.Empty;

        /// <summary>
        /// Matches the exact runtime type, so a subclass of T is not found; it returns the first
        /// match, or null if there is none.
        /// </summary>
        public System.Windows.Forms.UserControl GetExistChildView<T>() 
            where T : System.Windows.Forms.UserControl
        {
            System.Windows.Forms.UserControl tmp = null;

            for (int i = 0; i < this.Controls.Count; i++)
            {
                if (Controls[i].GetType() == typeof(T))
                {
                    tmp = this.Controls[i] as System.Windows.Forms.UserControl;
                    break;
                }
            }

            return tmp;
        }

        /// <summary>
        /// Returns the first child whose Visible is true, in Controls order, or null if none is
        /// visible. Visible also reads false when this control itself is hidden.
        /// </summary>
        public System.Windows.Forms.UserControl GetCurrentDisplayView()
        {
            System.Windows.Forms.UserControl tmp = null;

            for (int i = 0; i < this.Controls.Count; i++)
            {
                if (this.Controls[i].Visible)
                {
                    tmp = this.Controls[i] as System.Windows.Forms.UserControl;
                    break;
                }
            }

            return tmp;
        }

        public void DisplayHistoryControl(int historyIndex)
        {
            System.Windows.Forms.UserControl view = GetHistoryControl(historyIndex);
            DisplayView(view);
        }

        public System.Windows.Forms.UserControl GetHistoryControl(int historyIndex)
        {
            // Any non-negative index is forced to -1, so the step always goes backward; 0 and 3
            // both become -1.
            if (historyIndex >= 0)
                historyIndex = -1;

            System.Windows.Forms.UserControl curView = GetCurrentDisplayView();

            if (curView != null)
            {
                int controlIndex = this.Controls.IndexOf(curView);
                // When the visible view sits at index 0, or no view is visible, the current view
                // (possibly null) is returned unchanged. For a view at index 3, -2 gives index 1
                // and -5 is clamped to 0.
                if (controlIndex > 0)
                {
                    int index = controlIndex + historyIndex;
                    if (index < 0)
                        index = 0;
                    if (index < this.Controls.Count)
                        return this.Controls[index] as System.Windows.Forms.UserControl;
                }
            }
            return curView;
        }

        public void DisplayView(System.Windows.Forms.UserControl view)
        {
            if (view == null)
                return;

            Type t = view.GetType();

            System.Windows.Forms.UserControl tmp = null;

            for (int i = 0; i < this.Controls.Count; i++)
            {
                if (Controls[i].GetType() == t)
                {
                    tmp = this.Controls[i] as System.Windows.Forms.UserControl;
                    break;
                }
            }
            // The same instance is already a child, so every child of its type is shown and all
            // others are hidden.
            if (tmp == view)
            {
                for (int i = 0; i < this.Controls.Count; i++)
                {
                    if (Controls[i].GetType() == t)
                        Controls[i].Show();
                    else
                        Controls[i].Hide();
                }
            }
            else
            {
                // No child of this type exists yet, so all children are hidden and the view is
                // added at the end, docked to fill.
                if (tmp == null)
                {
                    for (int i = 0; i < this.Controls.Count; i++)
                        Controls[i].Hide();

                    this.Controls.Add(view);
                    view.Dock = DockStyle.Fill;
                    view.Show();
                }
                else
                {
                    // A different instance of the same type is removed and disposed before the new
                    // view is added at the end, so nothing may keep using the old instance.
                    this.Controls.Remove(tmp);
                    tmp.Dispose();
                    for (int i = 0; i < this.Controls.Count; i++)
                        Controls[i].Hide();

                    this.Controls.Add(view);

                    view.Dock = DockStyle.Fill;

                    view.Show();
                }
            }
        }
        /// <summary>
        /// 允许相同Code
        /// </summary>
        public bool AllowSameCode
        {
            get;
            set;
        }
        /// <summary>
        /// 编码
        /// </summary>
        public string Code
        {
            get
            {
                return code;
            }
            set
            {
                // Null or empty input stores string.Empty, and other input is trimmed, so '  A1 '
                // becomes 'A1' and whitespace-only input becomes empty.
                if (!string.IsNullOrEmpty(value))
                {
                    code = value.Trim();
                }
                else
                {
                    code = string.Empty;
                }
            }
        }
        /// <summary>
        /// 标题
        /// </summary>
        public string Caption
        {
            get;
            set;
        }
        /// <summary>
        /// 图片
        /// </summary>
        public Image Img
        {
            get;
            set;
        }
        /// <summary>
        /// 参数
        /// </summary>
        public string[] Args
        {
            get;
            set;
        }

        public ToolViewBase()
        {
            InitializeComponent();
            // Explicit default; nothing in this class reads the flag.
            AllowSameCode = false;
        }

        /// <summary>
        /// 初始化工具
        /// </summary>
        public abstract void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList);

        /// <summary>
        /// 厂家工具真正的开启入口
        /// </summary>
        public abstract void OpenTool();

        /// <summary>
        /// 关闭工具
        /// 1.需要提示取消处理
        /// 2.需要做完成后处理
        /// </summary>
        public abstract void CloseTool(bool beforeAppExit,out bool cancelClose, params string[] parms);

        /// <summary>
        /// 关闭(只是释放资源）
        /// </summary>
        public virtual void Close()
        {
            // Dispose also disposes the child views still in Controls, and the Designer's Dispose
            // override releases components.
            this.Dispose();
        }
    }
}
