/*
 * Immutable pass or fail outcome returned by the property editors' Validate methods.
 */
namespace DrabeLix.Core.Model.AssetEdit
{
	public class ValidationResult
	{
		private readonly bool isValid;

		public ValidationResult(bool isValid)
		{
			this.isValid = isValid;
		}

		public bool IsValid
		{
			get { return isValid; }
		}

		public static ValidationResult ValidResult
		{
			// Creates a new instance on each read.
			get { return new ValidationResult(true); }
		}
	}
}
