/*
 * Read-only row shape for binding a solution entity to a grid. The GridBindColumn attributes set
 * each column's Chinese title, and only Name sets a width.
 */
using TorsaRen.Framework.Config;
using TorsaRen.Framework.Criterion;

using Evrinia.K12EM.Model;
using TorsaRen.Framework.GridBind;

namespace Evrinia.SimpleVC.Model {
    public interface IViewEntity {
        /// <summary>
        /// The underlying entity this row displays.
        /// </summary>
        ISlnEntity SourceEntity { get; }

        [GridBindColumn(Title = "类别")]
        string TheTypeText { get; }

        [GridBindColumn(Title = "名称", Width = 150)]
        string Name { get; }

        [GridBindColumn(Title = "简称")]
        string ShortName { get; }

        [GridBindColumn(Title = "次序")]
        string Sequence { get; }
    }
}
