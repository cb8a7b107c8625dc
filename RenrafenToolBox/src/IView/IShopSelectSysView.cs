/*
 * Dialog view contract that shows a list of systems with images and returns an int.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IView {
  internal interface IShopSelectSysView : IViewBase {
    int ShowViewUseDialog(IList<BeanWithImg> sysList);
  }
}
