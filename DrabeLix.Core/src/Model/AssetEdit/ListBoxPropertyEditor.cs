using System;
using System.Collections.Generic;

using DrabeLix.Common.CustomEntities;
using DrabeLix.Common.Entities;

namespace DrabeLix.Core.Model.AssetEdit
{
	/// <summary>
	/// List Box Property Editor.
	/// </summary>
	public class ListBoxPropertyEditor : IDynamicPropertyEditor
	{
		private string title;

		public string Title
		{
			get { return title ?? FieldConfiguration.Title; }
			set { title = value; }
		}

		public DynamicFieldConfiguration FieldConfiguration { get; set; }

		public object Value { get; set; }

		public bool IsReadOnly { get; set; }
		

		public List<ListFieldItem> DataSource { get; set; }

		public bool IsRequired { get; set; }

		public bool IsSystem { get; set; }

		public int Position
		{
			get { return this.GetPosition(); }
		}

		public bool Hidden { get; set; }

		/// <summary>
		/// Unlike AssetClassListBoxPropertyEditor, an optional null value is valid here and is
		/// not replaced with 0.
		/// </summary>
		public ValidationResult Validate()
		{
			// Required values must convert to an int above zero. Convert.ToInt32 throws for values
			// such as non-numeric strings.
			return new ValidationResult(!IsRequired || (Value != null && Convert.ToInt32(Value) > 0));
		}
	}
}
