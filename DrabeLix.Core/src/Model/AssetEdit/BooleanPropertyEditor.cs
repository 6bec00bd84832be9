/*
 * Property editor for a boolean value that is never required and always validates.
 */
using DrabeLix.Common;
using DrabeLix.Common.CustomEntities;

namespace DrabeLix.Core.Model.AssetEdit
{
	public class BooleanPropertyEditor : IDynamicPropertyEditor
	{
		private bool data;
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
			// The cast unboxes, so null throws NullReferenceException and any non-bool value
			// throws InvalidCastException.
			set { data = (bool) value; }
		}

		public bool IsReadOnly { get; set; }

		public bool IsRequired
		{
			get { return false; }
		}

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
