using System;
using System.Collections.Generic;

namespace TorsaRen.Extend
{
    /// <summary>
    /// A result (Key) with its message (Text). Both are settable so that the SOAP serializer and the
    /// model converter can fill it; ToString gives the Text, so items show it in a ComboBox.
    /// </summary>
    [Serializable]
    public class KeyText<T>
    {
        public KeyText() { }

        public KeyText(T key) { Key = key; }

        public KeyText(T key, string text)
        {
            Key = key;
            Text = text;
        }

        public T Key { get; set; }

        public string Text { get; set; }

        public override string ToString() { return Text ?? Convert.ToString(Key); }
    }

    /// <summary>
    /// A key with a value, e.g. whether a pick was made and what was picked.
    /// </summary>
    [Serializable]
    public class KeyValue<TKey, TValue>
    {
        public KeyValue() { }

        public KeyValue(TKey key) { Key = key; }

        public KeyValue(TKey key, TValue value)
        {
            Key = key;
            Value = value;
        }

        public TKey Key { get; set; }

        public TValue Value { get; set; }
    }

    /// <summary>
    /// Event arguments carrying one value.
    /// </summary>
    public class EventArgs<T> : EventArgs
    {
        public EventArgs() { }

        public EventArgs(T value) { Value = value; }

        public T Value { get; set; }
    }

    /// <summary>
    /// The hash set of the framework's .NET 2.0 days.
    /// </summary>
    [Serializable]
    public class HashSet20<T> : HashSet<T>
    {
    }

    /// <summary>
    /// A dictionary of lists or other values, keyed as the callers need.
    /// </summary>
    [Serializable]
    public class ListDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
    }
}
