/*
 * Property editor for an integer value, accepting int or long input; validation always passes,
 * whatever IsRequired says.
 */
using System;

using DrabeLix.Common;
using DrabeLix.Common.CustomEntities;

namespace DrabeLix.Core.Model.AssetEdit
{
	public class IntegerPropertyEditor : IDynamicPropertyEditor
	{
		private int data;
		private string title;
		#region IDynamicPropertyEditor implemetation

		public string Title
		{
			get { return title ?? FieldConfiguration.Title; }
			set { title = value; }
		}

		public DynamicFieldConfiguration FieldConfiguration { get; set; }

		public object Value
		{
			get { return data; }
			set {
				// Null resets the value to 0.
				if (value == null)
				{
					data = 0;
					return;
				}

				// Any other type, including decimal or short, throws ArgumentException.
				if (!(value is int) && !(value is long))
				{
					throw new ArgumentException("Argument must be integer.");
				}

				// 5L is stored as 5; a long outside the int range makes Convert.ToInt32 throw
				// OverflowException.
				data = Convert.ToInt32(value);
			}
		}

		public bool IsReadOnly { get; set; }

		public bool IsRequired { get; set; }

		public bool IsSystem { get; set; }

		public int Position
		{
			get { return this.GetPosition(); }
		}

		public bool Hidden { get; set; }

		public ValidationResult Validate()
		{
			return new ValidationResult(true);
		}

		#endregion
	}
}
