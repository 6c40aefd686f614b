/*
 * Pairs a display name with a typed value, a selection number and an extra integer, and shows only
 * the name when turned into text.
 */
namespace Vektor201
{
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
		/// Both constructors leave Paramm1 at zero unless it is passed here.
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
    }
}
