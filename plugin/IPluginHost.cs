namespace RalraDor.PitoTime.plugin
{
    /// <summary>
    /// プラグインを読み込むメインウィンドウ
    /// </summary>
    public interface IPluginHost
    {
    }
}
