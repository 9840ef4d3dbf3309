namespace SyleLor.Process.Logic
{
    /// <summary>
    /// 医保连接（ucCompare 的字段类型，未使用）
    /// </summary>
    public class ConnectSI
    {
    }
}
