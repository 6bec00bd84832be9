using DrabeLix.Core.Interfaces;

namespace DrabeLix.Droid.Views.Interfaces
{
	/// <summary>
	/// Searchable view interface
	/// </summary>
	/// <typeparam name="TSerchableViewModel"></typeparam>
	public interface ISerchableView<out TSerchableViewModel> where TSerchableViewModel : class, ISerchableViewModel
	{
		/// <summary>
		/// Gets list view model
		/// </summary>
		TSerchableViewModel ViewModel { get; }
	}
}
