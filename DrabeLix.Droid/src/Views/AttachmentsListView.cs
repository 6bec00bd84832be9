/*
 * Android list of attachments where a long press on a row opens a popup menu for that attachment.
 * The long-press handler records the row's view model as SelectedItem and offers delete only when
 * the view model allows removal. The options menu's camera item opens the camera, and each resume
 * rebinds the data.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid;
using Cirrious.MvvmCross.Binding.Droid.Views;
using DrabeLix.Core.ViewModels;

namespace DrabeLix.Droid.Views
{
  [Activity(
    WindowSoftInputMode = SoftInput.AdjustResize,
    ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
  public class AttachmentsListView : BaseView<AttachmentsListViewModel>, AdapterView.IOnItemLongClickListener
  {
    #region User Interface Elements
    MvxBindableListView attachmentsList;

    MvxBindableListView AttachmentsList
    {
      get { return this.attachmentsList ?? (this.attachmentsList = FindViewById<MvxBindableListView>(Resource.Id.attachmentsList)); }
    }
    #endregion

    public override bool OnOptionsItemSelected(IMenuItem item)
    {
      // The result of base is ignored; every item is reported as handled, and only the camera item
      // triggers any work.
      base.OnOptionsItemSelected(item);

      if (item.ItemId == Resource.Id.attachmentsMenuCamera)
      {
        this.ViewModel.OpenCamera();
      }

      return true;
    }

    protected override void OnResume()
    {
      base.OnResume();

      // Called after base on every resume, so returning to the screen rebinds the list.
      this.ViewModel.DataBind();
    }

    protected override void OnViewModelSet()
    {
      SetContentView(Resource.Layout.attachmentsListView);
      base.OnViewModelSet();

      this.AttachmentsList.OnItemLongClickListener = this;
    }

    public bool OnItemLongClick(AdapterView parent, View view, int position, long id)
    {
      // Cleared first so that a row which is not an attachment leaves nothing selected.
      this.ViewModel.SelectedItem = null;

      var container = this.AttachmentsList.Adapter.GetItem(position) as MvxJavaContainer;
      if (container?.Object is AttachmentItemViewModel)
      {
        var vm = container.Object as AttachmentItemViewModel;
        this.ViewModel.SelectedItem = vm;

        var popup = new PopupMenu(this, view);
        popup.MenuInflater.Inflate(Resource.Menu.attachmentMenu, popup.Menu);
        popup.Menu.FindItem(Resource.Id.attachmentMenuDelete).SetVisible(this.ViewModel.CanRemoveAttachments);

        popup.MenuItemClick += (object s, PopupMenu.MenuItemClickEventArgs arg) =>
        {
          if (arg.Item.ItemId == Resource.Id.attachmentMenuDelete)
          {
            this.ViewModel.DoDeleteItemCommand(vm);
          }
        };

        // When delete is hidden and the menu resource has no other visible item, no popup is
        // shown.
        if (popup.Menu.HasVisibleItems)
        {
          popup.Show();
        }
      }

      // True consumes the long press even when no menu appears.
      return true;
    }
  }
}
