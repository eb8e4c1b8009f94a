using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace MelveNia.Net
{
    /// <summary>
    /// ヘッダやパラメータの名前と値の組を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IHeaderNameValue))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class HeaderNameValue : IHeaderNameValue
    {
        private readonly string _name;
        private readonly string _value;

        public HeaderNameValue(string name, string value)
        {
            _name = name;
            _value = value;
        }

        public string Name { get { return _name; } }
        public string Value { get { return _value; } }

        public override string ToString()
        {
            return _name + ": " + _value;
        }
    }
}
