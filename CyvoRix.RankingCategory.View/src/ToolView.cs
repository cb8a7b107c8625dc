/*
 * Hosts the tool inside the toolbox shell. It forwards the open, initialise and close calls to an
 * IToolPresenter and does no work of its own.
 */
namespace CyvoRix.RankingCategory.View
{
    using CyvoRix.RankingCategory.IPresenter;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.Tool;
    using System.Collections.Generic;
    using System.ComponentModel;

    public class ToolView : ToolViewBase
    {
        private IContainer components;
        private IToolPresenter _toolPresenter;

        public ToolView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The view passes itself so the presenter can act on it, and the presenter sets
        /// cancelClose to decide whether closing goes ahead.
        /// </summary>
        public override void CloseTool(bool beforeAppExit, out bool cancelClose, params string[] parms)
        {
            this.ToolPresenter.OnCloseTool(beforeAppExit, out cancelClose, this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The presenter fills needUpdateBaseDataTypeList with the base data types the host should
        /// refresh.
        /// </summary>
        public override void InitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
        {
            this.ToolPresenter.OnInitialTool(out needUpdateBaseDataTypeList, this);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        public override void OpenTool()
        {
            this.ToolPresenter.OnOpenTool();
        }

        /// <summary>
        /// The presenter is fetched from ObjectGetter on first use unless one was assigned before,
        /// and the same instance is kept after that.
        /// </summary>
        public IToolPresenter ToolPresenter
        {
            get
            {
                if (this._toolPresenter == null)
                {
                    this._toolPresenter = ObjectGetter.GetPresenter<IToolPresenter>();
                }
                return this._toolPresenter;
            }
            set
            {
                this._toolPresenter = value;
            }
        }

    }
}
