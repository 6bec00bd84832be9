/*
 * A List whose equality and hash code compare elements in order through ListHelper, instead of by
 * reference.
 */
using System.Collections.Generic;

namespace DrabeLix.Common.Utils
{
	public class EList<T> : List<T>
	{
		public override bool Equals(object obj)
		{
			EList<T> otherEList = obj as EList<T>;
			return ListHelper<T>.Equals(this, otherEList);
		}

		public override int GetHashCode()
		{
			return ListHelper<T>.GetHashCode(this);
		}
	}
}
