using System;
using System.Collections.Generic;

namespace TorsaRen.Framework.Criterion
{
    /// <summary>
    /// The saved query conditions of a user.
    /// </summary>
    public interface IWhereRem
    {
    }

    /// <summary>
    /// The server side of the users' saved query conditions.
    /// </summary>
    public interface IWhereRemProvider
    {
        IWhereRem GetWhereRem(string userId);
    }

    /// <summary>
    /// A saved query condition as the server stores it.
    /// </summary>
    [Serializable]
    public class EnWhereRemItem
    {
        public string UserId { get; set; }

        public string Key { get; set; }

        public string Name { get; set; }

        public bool IsDefault { get; set; }

        public string WhereText { get; set; }
    }

    /// <summary>
    /// A saved query condition of the client.
    /// </summary>
    public class WhereRemItem
    {
        public WhereRemItem(EnWhereRemItem value)
        {
            Key = value.Key;
            Name = value.Name;
            IsDefault = value.IsDefault;
            Where = WhereListApply.StringToList(value.WhereText);
        }

        public string Key { get; set; }

        public string Name { get; set; }

        public bool IsDefault { get; set; }

        public WhereList Where { get; set; }

        public EnWhereRemItem ToEntity()
        {
            return new EnWhereRemItem { Key = Key, Name = Name, IsDefault = IsDefault, WhereText = WhereListApply.ListToString(Where) };
        }
    }

    /// <summary>
    /// The saved conditions of one user at the provider.
    /// </summary>
    public class WhereRemImpl : IWhereRem
    {
        public WhereRemImpl(IWhereRemProvider provider, string userId)
        {
            Provider = provider;
            UserId = userId;
        }

        public IWhereRemProvider Provider { get; private set; }

        public string UserId { get; private set; }
    }

    /// <summary>
    /// The loaded saved conditions, in front of the provider's.
    /// </summary>
    public class WhereRemBuf : IWhereRem
    {
        private readonly List<WhereRemItem> items = new List<WhereRemItem>();

        public WhereRemBuf(IWhereRem inner)
        {
            Inner = inner;
        }

        public IWhereRem Inner { get; private set; }

        public void LoadItems(IList<WhereRemItem> values)
        {
            items.Clear();
            if (values != null) items.AddRange(values);
        }
    }
}
