/*
 * Edits a field whose choices come from a list of AssetClass entries, with the chosen value
 * checked as a positive integer when the field is required.
 */
using System;
using System.Collections.Generic;

using DrabeLix.Common.CustomEntities;
using DrabeLix.Common.Entities.Assets;

namespace DrabeLix.Core.Model.AssetEdit
{
	/// <summary>
	/// Asset Class List Box Property Editor.
	/// </summary>
	public class AssetClassListBoxPropertyEditor : IDynamicPropertyEditor
	{
		private string title;

		public string Title
		{
			// FieldConfiguration must be set before reading Title unless a title was assigned,
			// because the getter falls back to it.
			get { return title ?? FieldConfiguration.Title; }
			set { title = value; }
		}

		public DynamicFieldConfiguration FieldConfiguration { get; set; }

		public object Value { get; set; }

		public bool IsReadOnly { get; set; }


		public List<AssetClass> DataSource { get; set; }

		public bool IsRequired { get; set; }

		public bool IsSystem { get; set; }

		public int Position
		{
			get { return this.GetPosition(); }
		}

		public bool Hidden { get; set; }

		public ValidationResult Validate()
		{
			// Validate also writes: an optional null Value becomes 0, so an optional field always
			// passes. A required field passes only when Value converts to an int above 0: 3
			// passes, while 0 or null fails.
			if (Value == null && !IsRequired)
			{
				Value = 0;
			}
			return new ValidationResult((!IsRequired && Value != null) || (IsRequired && Value != null && Convert.ToInt32(Value) > 0));
		}
	}
}
