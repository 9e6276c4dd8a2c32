using System;
using System.Collections.Generic;
using System.Reflection;

namespace TorsaRen.Framework
{
    /// <summary>
    /// Marks a class (a group) or a const int field (a leaf whose value is its id) of a constant tree.
    /// EnabledBizScene lists the business scenes the node works in; a node without it takes its parent's.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Field)]
    public class ConstNodeAttribute : Attribute
    {
        public string Text { get; set; }

        public int Sequence { get; set; }

        public int[] EnabledBizScene { get; set; }
    }

    /// <summary>
    /// One node of a constant tree; groups have Id 0.
    /// </summary>
    public class ConstTreeNode
    {
        public int Id { get; internal set; }

        public string Text { get; internal set; }

        public int[] EnabledBizScene { get; internal set; }

        public IList<ConstTreeNode> Items { get; } = new List<ConstTreeNode>();

        /// <summary>
        /// True when the node's scenes (its own or inherited) include the scene, or when none are given.
        /// </summary>
        public bool IsEnabled(int bizScene)
        {
            return EnabledBizScene == null || Array.IndexOf(EnabledBizScene, bizScene) >= 0;
        }
    }

    /// <summary>
    /// The tree that T describes with [ConstNode]: nested classes are groups, const int fields are
    /// leaves, each level ordered by Sequence and then by declaration.
    /// </summary>
    public static class ConstTree<T>
    {
        private static ConstTreeNode root;
        private static Dictionary<int, ConstTreeNode> leaves;

        public static ConstTreeNode GetTree()
        {
            if (root == null) Build();
            return root;
        }

        /// <summary>
        /// The leaf with that id, or null.
        /// </summary>
        public static ConstTreeNode GetTreeNode(int id)
        {
            if (root == null) Build();
            ConstTreeNode node;
            return leaves.TryGetValue(id, out node) ? node : null;
        }

        private static void Build()
        {
            Dictionary<int, ConstTreeNode> dict = new Dictionary<int, ConstTreeNode>();
            root = BuildGroup(typeof(T), null, dict);
            leaves = dict;
        }

        private static ConstTreeNode BuildGroup(Type type, int[] scenes, Dictionary<int, ConstTreeNode> dict)
        {
            ConstNodeAttribute attr = (ConstNodeAttribute)Attribute.GetCustomAttribute(type, typeof(ConstNodeAttribute));
            ConstTreeNode group = new ConstTreeNode { Text = attr == null ? type.Name : attr.Text };
            group.EnabledBizScene = attr != null && attr.EnabledBizScene != null ? attr.EnabledBizScene : scenes;

            List<KeyValuePair<MemberInfo, ConstNodeAttribute>> members = new List<KeyValuePair<MemberInfo, ConstNodeAttribute>>();
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                ConstNodeAttribute a = (ConstNodeAttribute)Attribute.GetCustomAttribute(field, typeof(ConstNodeAttribute));
                if (a != null && field.IsLiteral && field.FieldType == typeof(int))
                    members.Add(new KeyValuePair<MemberInfo, ConstNodeAttribute>(field, a));
            }
            foreach (Type nested in type.GetNestedTypes(BindingFlags.Public))
            {
                ConstNodeAttribute a = (ConstNodeAttribute)Attribute.GetCustomAttribute(nested, typeof(ConstNodeAttribute));
                if (a != null) members.Add(new KeyValuePair<MemberInfo, ConstNodeAttribute>(nested, a));
            }
            // A stable order: Sequence first, then fields before classes, then declaration order.
            members.Sort((x, y) =>
            {
                int c = x.Value.Sequence.CompareTo(y.Value.Sequence);
                if (c == 0) c = (x.Key is Type).CompareTo(y.Key is Type);
                return c != 0 ? c : x.Key.MetadataToken.CompareTo(y.Key.MetadataToken);
            });

            foreach (KeyValuePair<MemberInfo, ConstNodeAttribute> item in members)
            {
                if (item.Key is Type)
                {
                    group.Items.Add(BuildGroup((Type)item.Key, group.EnabledBizScene, dict));
                    continue;
                }
                ConstTreeNode leaf = new ConstTreeNode
                {
                    Id = (int)((FieldInfo)item.Key).GetRawConstantValue(),
                    Text = item.Value.Text,
                    EnabledBizScene = item.Value.EnabledBizScene ?? group.EnabledBizScene
                };
                group.Items.Add(leaf);
                dict[leaf.Id] = leaf;
            }
            return group;
        }
    }
}
