/*
 * Result of a web-service adapter call, where zero means success and the two failures separate
 * service errors from adapter errors.
 */
using System.ComponentModel;

namespace Evrinia.SimpleVC.Model {
    public enum WSAdapterResultKind {
        [Description("成功")]
        Successful = 0,

        [Description("服务端失败")]
        ServiceFail,

        [Description("适配器失败")]
        AdapterFail
    }
}
