/*
 * Holds simple name-value records: NV pairs a name with an int and a bool or int selection, NV<T>
 * holds a typed value with an int selection and an extra int, and TBool<T> pairs any value with a
 * bool. Both NV types return Name from ToString.
 */
namespace LibrarySYRETIA.Classes
{
    public class ExtensionClassis
    {

        /// <summary>
        /// Класс Имя Значение
        /// </summary>
        public class NV
        {
            public string Name { get; set; }
            public int Value { get; set; }
            public bool SelectBool { get; set; }
            public int SelectInt { get; set; }
            /// <summary>
            /// A call with exactly two arguments binds here rather than to the overloads with
            /// optional parameters.
            /// </summary>
            public NV(string name, int value)
            {
                Name = name;
                Value = value;
                SelectBool = false;
                SelectInt = 0;
            }
            /// <summary>
            /// SelectInt is not set here and keeps its default 0.
            /// </summary>
            public NV(string name, int value, bool select = false)
            {
                Name = name;
                Value = value;
                SelectBool = select;
            }
            /// <summary>
            /// SelectBool keeps its default false; new NV("a", 1, 5) lands here because 5 is an
            /// int.
            /// </summary>
            public NV(string name, int value, int select = 0)
            {
                Name = name;
                Value = value;
                SelectInt = select;
            }
            /// <summary>
            /// Each read returns a new instance with a null Name, so no empty object is shared.
            /// </summary>
            static public NV EmptyInt
            {
                get { return new NV(null, 0, 0); }
            }
            static public NV EmptyBool
            {
                get { return new NV(null, 0, false); }
            }
            public override string ToString()
            {
                return Name;
            }
        }
        public class NV<T>
        {
            public string Name;
            public T Value;
            public int Select;
            public int Paramm1;
            public NV(string name, T value, int select)
            {
                Name = name;
                Value = value;
                Select = select;
            }
            /// <summary>
            /// A three-argument call binds to the constructor above, so Paramm1 is set only when
            /// four arguments are given.
            /// </summary>
            public NV(string name, T value, int select, int paramm1 = 0)
            {
                Name = name;
                Value = value;
                Select = select;
                Paramm1 = paramm1;
            }
            public override string ToString()
            {
                return Name;
            }
            /// <summary>
            /// Inside NV&lt;T&gt; the bare name NV means the non-generic NV, so this returns an NV
            /// with Value 0, not an NV&lt;T&gt;.
            /// </summary>
            static public NV Empty
            {
                get { return new NV(null, 0, 0); }
            }
        }
        public class TBool<T>
        {
            public T tValue { get; set; }
            public bool bValue { get; set; }
            public TBool(T _tValue, bool _bValue)
            {
                tValue = _tValue;
                bValue = _bValue;
            }
        }
    }
}
