/*
 * Property editor for a text value; when required, validation fails for null or empty text.
 */
using DrabeLix.Common;
using DrabeLix.Common.CustomEntities;

namespace DrabeLix.Core.Model.AssetEdit
{
	public class StringPropertyEditor : IDynamicPropertyEditor
	{
		private string data;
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
			// A non-string value throws InvalidCastException; null is stored as is.
			set { data = (string)value; }
		}

		public bool IsReadOnly { get; set; }

		public int MaxLength { get; set; }

		public bool IsRequired { get; set; }

		public bool IsSystem { get; set; }

		public int Position
		{
			get { return this.GetPosition(); }
		}

		public bool Hidden { get; set; }

		public ValidationResult Validate()
		{
			// Whitespace-only text such as " " counts as present and passes.
			return new ValidationResult(!IsRequired || !string.IsNullOrEmpty(data));
		}

		#endregion
	}
}
