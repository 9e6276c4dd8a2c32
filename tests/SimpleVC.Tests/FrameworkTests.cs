/*
 * Tests several framework helpers against small local fixtures: a constant tree built from nested
 * classes, a converter between remote and local model shapes, a where-clause list written to text
 * and parsed back, a configuration buffer over an in-memory IConfig, and providers that copy
 * column attributes from one kind to another. Each test builds its inputs, calls the framework
 * once or twice and asserts on what comes back. No test depends on another's state.
 */
using System.Collections.Generic;
using TorsaRen.ExcelImportExport;
using TorsaRen.Extend;
using TorsaRen.Framework;
using TorsaRen.Framework.Config;
using TorsaRen.Framework.Criterion;
using TorsaRen.Framework.GridBind;
using TorsaRen.Framework.ORM;
using TorsaRen.Framework.WSModelConvert;
using Xunit;

namespace SimpleVC.Tests
{
    /// <summary>
    /// The root is enabled only in scene 2. First sets its own scenes {1, 2}, so X (11) is enabled
    /// in scene 1. Second sets none, and the test expects its constants to take the root's {2}: A
    /// (21) is off in scene 1 and on in scene 2.
    /// </summary>
    [ConstNode(Text = "root", EnabledBizScene = new int[] { 2 })]
    public class SampleTree
    {
        // First is declared after Second but has Sequence 1 against 2, so the test expects it
        // first. Groups are therefore ordered by Sequence, not by declaration.
        [ConstNode(Text = "second", Sequence = 2)]
        public class Second
        {
            /// <summary>
            /// B is declared before A and neither has a Sequence. The test expects the ids in the
            /// order 22, 21, so leaves keep declaration order rather than being sorted by value or
            /// by text.
            /// </summary>
            [ConstNode(Text = "b")]
            public const int B = 22;
            [ConstNode(Text = "a")]
            public const int A = 21;
        }

        [ConstNode(Text = "first", Sequence = 1, EnabledBizScene = new int[] { 1, 2 })]
        public class First
        {
            [ConstNode(Text = "x")]
            public const int X = 11;
        }
    }

    /// <summary>
    /// The numbers differ from RemoteRule's implicit 0 to 3. A numeric cast would therefore pick
    /// the wrong member, for example Avoid (-1) would not land on RemoteRule.Avoid (1). Only a
    /// mapping by name passes the converter test.
    /// </summary>
    public enum LocalRule { Forbid = -2, Avoid = -1, Common = 0, Prefer = 2 }

    public enum RemoteRule { Forbid, Avoid, Common, Prefer }

    public class RemoteItem
    {
        public RemoteRule Value { get; set; }
        public string Name { get; set; }
    }

    public class LocalItem
    {
        public LocalRule Value { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// An empty class whose name follows the flattened generic naming that the converter test maps
    /// onto KeyText.
    /// </summary>
    public class KeyValuePairOfListString { }

    public class KeyTextOfListOfRemoteItem
    {
        public KeyValuePairOfListString KeyValuePair { get; set; }
        public RemoteItem[] Key { get; set; }
        public string Text { get; set; }
    }

    public class FrameworkTests
    {
        [Fact]
        public void ConstTreeOrdersGroupsBySequenceAndInheritsScenes()
        {
            ConstTreeNode root = ConstTree<SampleTree>.GetTree();
            // Group nodes come out ordered by their Sequence value.
            Assert.Equal(new[] { "first", "second" }, new[] { root.Items[0].Text, root.Items[1].Text });
            Assert.Equal(new[] { 22, 21 }, new[] { root.Items[1].Items[0].Id, root.Items[1].Items[1].Id });
            // A group node comes from a nested class rather than a constant, so the test expects
            // its Id to be 0.
            Assert.Equal(0, root.Items[0].Id);
            Assert.Equal("a", ConstTree<SampleTree>.GetTreeNode(21).Text);
            // An id that no constant carries gives null rather than an exception.
            Assert.Null(ConstTree<SampleTree>.GetTreeNode(99));
            Assert.True(ConstTree<SampleTree>.GetTreeNode(11).IsEnabled(1));
            Assert.False(ConstTree<SampleTree>.GetTreeNode(21).IsEnabled(1));
            Assert.True(ConstTree<SampleTree>.GetTreeNode(21).IsEnabled(2));
        }

        [Fact]
        public void ConverterMapsFlattenedKeyTextListsAndEnumsByName()
        {
            IWSModelConverter converter = new WSModelConverterImpl();
            var remote = new KeyTextOfListOfRemoteItem
            {
                KeyValuePair = new KeyValuePairOfListString(),
                Key = new[] { new RemoteItem { Value = RemoteRule.Forbid, Name = "a" }, new RemoteItem { Value = RemoteRule.Prefer, Name = "b" } },
                Text = "ok"
            };
            // The RemoteItem array becomes an IList<LocalItem>, and each enum is matched by member
            // name.
            var local = converter.Convert<KeyTextOfListOfRemoteItem, KeyText<IList<LocalItem>>>(remote);
            Assert.Equal("ok", local.Text);
            Assert.Equal(2, local.Key.Count);
            Assert.Equal(LocalRule.Forbid, local.Key[0].Value);
            Assert.Equal("b", local.Key[1].Name);

            var back = converter.Convert<KeyText<IList<LocalItem>>, KeyTextOfListOfRemoteItem>(local);
            Assert.Equal(RemoteRule.Prefer, back.Key[1].Value);
            // A null source gives null, even when the source type parameter differs from the
            // target's shape.
            Assert.Null(converter.Convert<KeyText<bool>, KeyTextOfListOfRemoteItem>(null));
            // ConvertEnum maps Avoid (-1) to RemoteRule.Avoid (1), again by name.
            Assert.Equal(RemoteRule.Avoid, converter.ConvertEnum<LocalRule, RemoteRule>(LocalRule.Avoid));
        }

        [Fact]
        public void WhereListTextRoundTripsQuotes()
        {
            WhereList where = new WhereList();
            where.Add(new WhereNodeString("Name", "O'Neil"));
            where.Add(new WhereNodeString("Kind", "a AND b"));
            string text = WhereListApply.ListToString(where);
            // The single quote in the value is doubled inside the quoted literal. The AND inside
            // the second value stays inside its quotes, so parsing must not split on it.
            Assert.Equal("Name='O''Neil' AND Kind='a AND b'", text);
            // A null list gives an empty string rather than throwing.
            Assert.Equal("", WhereListApply.ListToString(null));
            WhereList back = WhereListApply.StringToList(text);
            Assert.Equal("a AND b", ((WhereNodeString)back[1]).Value);
            Assert.Equal("O'Neil", ((WhereNodeString)back[0]).Value);
        }

        /// <summary>
        /// ReadString always returns the caller's default, so any other value that ConfigBuf
        /// returns must come from its loaded items or its own writes. WriteString records each
        /// value under the key "section/key".
        /// </summary>
        private class MemoryConfig : IConfig
        {
            public readonly Dictionary<string, string> Written = new Dictionary<string, string>();
            public string ReadString(string section, string key, string defaultValue) { return defaultValue; }
            public void WriteString(string section, string key, string value) { Written[section + "/" + key] = value; }
        }

        [Fact]
        public void ConfigBufServesLoadedItemsAndWritesThrough()
        {
            MemoryConfig inner = new MemoryConfig();
            ConfigBuf buf = new ConfigBuf(inner);
            buf.LoadItems(new List<ConfigItem> { new ConfigItem { Section = "AppConfig", Key = "LastSlnId", Value = "7" } });
            // The loaded string "7" is parsed into the Int64 7.
            Assert.Equal(7, buf.ReadInt64("AppConfig", "LastSlnId", 0));
            Assert.Equal("def", buf.ReadString("AppConfig", "Other", "def"));
            buf.WriteBoolean("Fm", "OpenIt", false);
            // Reading back gives false even though the inner config would return the default,
            // true. The buffer therefore keeps the value it wrote.
            Assert.False(buf.ReadBoolean("Fm", "OpenIt", true));
            // The write also reaches the inner config, as bool.ToString's "False".
            Assert.Equal("False", inner.Written["Fm/OpenIt"]);
        }

        private class Row
        {
            /// <summary>
            /// Row carries both attribute kinds, but the provider calls below pass their attribute
            /// instances explicitly.
            /// </summary>
            [OrmProperty(Title = "名称", Sequence = 3)]
            [ExcelColumn(Title = "次序", Sequence = 5, ReadOnly = true)]
            public string Name { get; set; }
        }

        [Fact]
        public void AttributeProvidersCopyTitledColumnsOnly()
        {
            var prop = typeof(Row).GetProperty("Name");
            ExcelColumnAttribute excel = new AttributeProviderOrmProperty2ExcelColumn().Provide(prop, new OrmPropertyAttribute { Title = "名称", Sequence = 3 });
            Assert.Equal("名称", excel.Title);
            Assert.Equal(3, excel.Sequence);
            // An OrmProperty attribute without a Title gives null. An attribute of the wrong kind,
            // on the next line, also gives null.
            Assert.Null(new AttributeProviderOrmProperty2ExcelColumn().Provide(prop, new OrmPropertyAttribute()));
            Assert.Null(new AttributeProviderOrmProperty2ExcelColumn().Provide(prop, new ExcelColumnAttribute { Title = "x" }));

            // Title, Sequence and ReadOnly are all carried across to the grid column attribute.
            GridBindColumnAttribute grid = new AttributeProviderExcelColumn2GridBindColumn().Provide(prop, new ExcelColumnAttribute { Title = "次序", Sequence = 5, ReadOnly = true });
            Assert.Equal("次序", grid.Title);
            Assert.True(grid.ReadOnly);
            Assert.Equal(5, grid.Sequence);
            Assert.Null(new AttributeProviderExcelColumn2GridBindColumn().Provide(prop, new ExcelColumnAttribute()));
        }
    }
}
