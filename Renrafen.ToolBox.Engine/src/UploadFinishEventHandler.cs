namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 上传完成事件处理程序
    /// </summary>
    public delegate void UploadFinishEventHandler(object sender, UploadFinishEventArgs e);
}
