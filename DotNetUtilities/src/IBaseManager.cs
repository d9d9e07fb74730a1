namespace DotNet.Manager
{
    /// <summary>
    /// 业务逻辑类（每个表一个 Manager）的接口
    /// </summary>
    public interface IBaseManager
    {
    }
}
