/*
 * Extends the presenter contract with a read-write ToolCode string that every implementer must
 * expose.
 */
using Autofac;



namespace Renrafen.ToolBox.Common
{
    public interface ICommonPresenterBase:IPresenterBase
    {
         string ToolCode { get; set; }
    }
}
