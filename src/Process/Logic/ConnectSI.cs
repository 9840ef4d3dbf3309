namespace SyleLor.Process.Logic
{
    /// <summary>医保连接（ucCompare 中未使用的字段 myConnectSI 的类型）</summary>
    public class ConnectSI
    {
    }
}
