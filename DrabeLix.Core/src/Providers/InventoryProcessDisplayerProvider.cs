namespace DrabeLix.Core.Providers
{
    using System;

    using DrabeLix.Core.ViewModels;

    /// <summary>
    /// The inventory process displayer provider.
    /// </summary>
    public abstract class InventoryProcessDisplayerProvider : IInventoryProcessDisplayerCreator
    {
        /// <summary>
        /// Gets the creator.
        /// </summary>
        public static IInventoryProcessDisplayerCreator Creator { get; protected set; }

        /// <summary>
        /// The get instance.
        /// </summary>
        /// <param name="viewModel">
        /// The view model.
        /// </param>
        /// <returns>
        /// The <see cref="InventoryProcessDisplayerProvider"/>.
        /// </returns>
        public abstract InventoryProcessDisplayerProvider GetInstance(OfflineInventoryViewModel viewModel);

        /// <summary>
        /// The show loading.
        /// </summary>
        /// <param name="view">
        /// The view.
        /// </param>
        /// <param name="cancelText">
        /// The cancel text.
        /// </param>
        /// <param name="cancelHandler">
        /// The cancel handler.
        /// </param>
        public abstract void ShowLoading(object view, string cancelText, Action cancelHandler);

        /// <summary>
        /// The hide loading.
        /// </summary>
        public abstract void HideLoading();
    }
}
