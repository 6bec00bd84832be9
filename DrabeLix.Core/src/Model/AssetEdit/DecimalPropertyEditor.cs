/*
 * Property editor for a number held as decimal, accepting decimal, double, int or long input;
 * validation always passes.
 */
using System;
using DrabeLix.Common.CustomEntities;

namespace DrabeLix.Core.Model.AssetEdit
{
	public class DecimalPropertyEditor : IDynamicPropertyEditor
	{
		private decimal data;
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

				// Null resets the value to 0 instead of failing.
				if (value == null)
				{
					data = 0;
					return;
				}

				// Other types, such as float, short or string, throw ArgumentException.
				if (!(value is Decimal) && !(value is double) && !(value is int) && !(value is long))
				{
					throw new ArgumentException("Argument must be decimal.");
				}

                // A double of 2.5 is stored as 2.5m; NaN or a double outside decimal range makes
                // Convert.ToDecimal throw OverflowException.
                data = Convert.ToDecimal(value);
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
