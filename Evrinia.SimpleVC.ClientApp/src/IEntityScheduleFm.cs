using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp
{
    /// <summary>
    /// 应该是实体排课界面必须实现的接口
    /// </summary>
    public interface IEntityScheduleFm
    {
        /// <summary>
        /// 获取/设置： 实体排课界面的当前实体。
        /// </summary>
        ISlnEntity Entity
        {
            // This property is read-only, so a form only exposes its current entity.
            get;
        }
    }
}
