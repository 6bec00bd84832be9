/*
 * Property editor for a date value; a required field fails validation when its date is earlier
 * than Constants.DateTimeMinValue.
 */
using System;

using DrabeLix.Common;
using DrabeLix.Common.CustomEntities;

namespace DrabeLix.Core.Model.AssetEdit
{
	public class DateTimePropertyEditorBase : IDynamicPropertyEditor
	{
		private DateTime data;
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
				// Assigning null is ignored and keeps the previous date, so an editor that was
				// never given a value still holds default(DateTime).
				if (value != null)
				{
					data = (DateTime)value;
				}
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
			if (IsRequired && data < Constants.DateTimeMinValue)
			{
				return new ValidationResult(false);
			}
			return ValidationResult.ValidResult;
		}

		#endregion
    }
}
