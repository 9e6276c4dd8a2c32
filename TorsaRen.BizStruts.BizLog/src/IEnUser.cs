/*
 * Read-only identity that each log write receives: id, name and login id.
 */
namespace TorsaRen.BizStruts.BizLog
{
    //业务日志使用的IEnUser接口 
    public interface IEnUser
    {
        string Id { get; }
        string Name { get; }
        string LoginId { get; }
    }
}
