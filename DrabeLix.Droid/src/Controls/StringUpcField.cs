/*
 * Fragment for a barcode (UPC) field made of an underlined title and an edit box. Taps focus the
 * edit box but hide the soft keyboard. A long press, offered only to users who may associate and
 * only on writable fields, shows a warning and then opens the keyboard for manual entry. Each text
 * change is trimmed to the configured length and copied into value and editor.Value. After manual
 * entry, losing focus passes the text to the provider's AssignUpcToAsset.
 */
using System;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using DrabeLix.Core.Model.AssetEdit;
using DrabeLix.Core.Utils;
using DrabeLix.Common.CustomEntities;
using DrabeLix.Droid.Providers;
using DrabeLix.Droid.Utils;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using Cirrious.MvvmCross.Droid.Interfaces;
using Cirrious.MvvmCross.ExtensionMethods;
using DrabeLix.Client;

namespace DrabeLix.Droid.Controls
{
    [Register("drabelix.droid.controls.StringUpcField")]
    public class StringUpcField : Fragment, View.IOnClickListener, View.IOnTouchListener, View.IOnLongClickListener, IMvxServiceConsumer<IMvxAndroidCurrentTopActivity>
    {
        readonly AssetEditProvider provider;
        string title;
        private string value;
        View fieldView;
        /// <summary>
        /// Set when the keyboard is opened after a long press and never reset, so every later loss
        /// of focus calls the provider.
        /// </summary>
        bool keyboardShown;
        IDynamicPropertyEditor editor;
        EditText control;

        /// <summary>
        /// Leaves editor and provider null; the title shows "UPC" and the field starts empty.
        /// </summary>
        public StringUpcField()
        {
            title = "UPC";
            value = string.Empty;
        }

        public StringUpcField(IDynamicPropertyEditor editor, AssetEditProvider provider, string title, string value)
        {
            this.editor = editor;
            this.provider = provider;
            this.title = title;
            this.value = value;
        }

        public string Title => title;
        public string Value => value;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = fieldView = inflater.Inflate(Resource.Layout.asset_upc_field, container, false);

            SetTitle(view, title);
            SetValue(view, value);
            SetFocusable(view);
            ConfigField(view);

            return view;
        }

        public bool OnLongClick(View view)
        {
            // The keyboard opens only from the dialog's callback, after the warning has been
            // shown.
            ErrorDisplayer.Show(this.GetService<IMvxAndroidCurrentTopActivity>().Activity,
                "Manual entry of barcode can lead to identification errors. " +
                "Please ensure barcode field is entered correctly.",
                () =>
                {
                    ShowKeyboard(view);
                });

            return true;
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            if (e.Action == MotionEventActions.Up)
            {
                OnClick(v);
            }
            // Returning false lets the edit box handle the touch as usual after OnClick runs.
            return false;
        }

        /// <summary>
        /// The view argument is not used; the method always works on the current focus and this
        /// field's edit box. Any exception is caught and dropped.
        /// </summary>
        public void OnClick(View view)
        {
            try
            {
                //Hide cursor from currently focused input
                View currentFocus = null;
                if (Activity != null)
                {
                    currentFocus = Activity.CurrentFocus;
                    if (currentFocus != null)
                    {
                        currentFocus.ClearFocus();
                    }
                }

                var editText = control;
                if (editText != null)
                {
                    editText.RequestFocus();
                }

                // The keyboard is hidden through the previously focused view when there was one,
                // otherwise through the edit box, 100 ms later on that view's queue.
                var input = currentFocus ?? editText;

                if (input != null)
                {
                    input.PostDelayed(() =>
                    {
                        HideKeyboard(input);
                    }, 100);
                }
            }
            catch { }
        }

        /// <summary>
        /// Does nothing before OnCreateView has run. Otherwise, writing the text raises
        /// TextChanged, which also updates value and editor.Value.
        /// </summary>
        public void SetValue(string value)
        {
            if (fieldView != null)
            {
                SetValue(fieldView, value);
            }
        }

        public void RequestFocus()
        {
            // Passes the fragment's root view, which OnClick ignores.
            OnClick(View);
        }

        protected void ConfigField(View view)
        {
            control = view.FindViewById<EditText>(Resource.Id.asset_upc_control);
            control.TextChanged += TextChanged;
            control.FocusChange += FocusChange;
        }

        protected void TextChanged(object sender, EventArgs e)
        {
            var config = editor?.FieldConfiguration as StringFieldConfiguration;
            // A missing configuration or a length of 0 means there is no limit.
            int length = config == null ? 0 : config.Length;

            var s = (EditText)sender;
            if (length > 0 && s.Text != null && s.Text.Length > length)
            {
                // Assigning Text raises TextChanged again; the second pass finds the length equal
                // to the limit and stops. Example: with a limit of 12, typing or pasting 14
                // characters keeps the first 12.
                s.Text = s.Text.Substring(0, length);
            }

            this.value = s.Text;
            if (editor != null)
            {
                editor.Value = s.Text;
            }
        }

        protected void FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            var text = (EditText)sender;

            // Only a focus loss after the long-press keyboard path reaches the provider; any
            // exception from the provider is caught and discarded.
            if (e.HasFocus == false && keyboardShown)
            {
                try
                {
                    provider.AssignUpcToAsset(text.Text);
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }

        /// <summary>
        /// Detaches the handlers added in ConfigField, so the edit box no longer calls into this
        /// fragment.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && control != null)
            {
                control.TextChanged -= TextChanged;
                control.FocusChange -= FocusChange;
                control = null;
            }

            base.Dispose(disposing);
        }

        private void SetFocusable(View view)
        {
            var titleControl = view.FindViewById<TextView>(Resource.Id.asset_upc_title);
            titleControl.SetOnClickListener(this);

            // Looked up again here; this local variable shadows the control field but refers to
            // the same edit box.
            var control = view.FindViewById<EditText>(Resource.Id.asset_upc_control);
            control.SetOnClickListener(this);
            control.SetOnTouchListener(this);

            // Long press is offered only when the user can associate and the field has a
            // configuration that is explicitly not read-only. A null editor or null configuration
            // gives null rather than false, which disables it.
            if (AppServiceInfo.Instance.User?.CanAssociate == true &&
                editor?.FieldConfiguration?.IsReadOnly == false)
            {
                titleControl.SetOnLongClickListener(this);
                control.SetOnLongClickListener(this);
            }
        }

        private void SetTitle(View view, string title)
        {
            var titleControl = view.FindViewById<TextView>(Resource.Id.asset_upc_title);
            titleControl.Text = title;
            titleControl.PaintFlags |= PaintFlags.UnderlineText;
        }

        private void SetValue(View view, string value)
        {
            var control = view.FindViewById<EditText>(Resource.Id.asset_upc_control);
            control.Text = value;
        }

        private void HideKeyboard(View input)
        {
            if (input != null)
            {
                var inputManager = (Android.Views.InputMethods.InputMethodManager)Android.App.Application.Context.GetSystemService(Android.Content.Context.InputMethodService);
                inputManager.HideSoftInputFromWindow(input.WindowToken, Android.Views.InputMethods.HideSoftInputFlags.NotAlways);
            }
        }

        /// <summary>
        /// The view argument is not used. Forced toggling shows the keyboard even though taps
        /// elsewhere in this class hide it; the request runs 500 ms later on the edit box's queue.
        /// </summary>
        private void ShowKeyboard(View view)
        {
            var editText = control;
            if (editText != null)
            {
                keyboardShown = true;

                editText.PostDelayed(() =>
                {
                    //Show soft keyboard
                    editText.RequestFocus();
                    var inputManager = (Android.Views.InputMethods.InputMethodManager)Android.App.Application.Context.GetSystemService(Android.Content.Context.InputMethodService);
                    inputManager.ToggleSoftInput(Android.Views.InputMethods.ShowFlags.Forced, 0);
                }, 500);
            }
        }
    }
}
