/*
 * Shows an asset class editor as a spinner inside a fragment. OnCreateView inflates the layout,
 * sets the title and calls ConfigField. ConfigField builds the item list from the editor's data
 * source, makes sure an ID 0 "--N/A--" entry exists, selects the item that matches the editor's
 * current value and listens for changes. A user pick writes the chosen ID into editor.Value and
 * reports the old and new IDs to the handler. SpinAdapter draws each item by its AssetClassName.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using DrabeLix.Droid.Utils;
using DrabeLix.Common.Entities;
using System.Reflection;
using DrabeLix.Core.Model.AssetEdit;
using DrabeLix.Core.Utils;
using DrabeLix.Core.ViewModels;
using DrabeLix.Client;
using DrabeLix.Plugins.BarcodeScanner;
using DrabeLix.Plugins.GoogleAnalytics;
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using DrabeLix.Common.CustomEntities;
using DrabeLix.Common.Entities.Assets;

namespace DrabeLix.Droid.Controls
{
    [Register("drabelix.droid.controls.AssetClassListField")]
    public class AssetClassListField : Fragment
    {
        readonly IDynamicPropertyEditor editor;
        /// <summary>
        /// Optional callback that receives (old ID, new ID) after a user pick; it may be null.
        /// </summary>
        readonly Action<int, int> updateViewModelHandler;
        View view;
        /// <summary>
        /// The same list instance is handed to SpinAdapter, so the fragment and the adapter see the
        /// same contents; ConfigField refills it in place.
        /// </summary>
        readonly List<AssetClass> listItems = new List<AssetClass>();
        /// <summary>
        /// Set to true before the adapter is attached, so the first ItemSelected event, which comes
        /// from the initial selection rather than from the user, is ignored.
        /// </summary>
        Boolean initialCall = true;

        /// <summary>
        /// Leaves editor null, so OnCreateView falls back to the base view; the platform uses this
        /// constructor when it recreates a fragment.
        /// </summary>
        public AssetClassListField()
        {
        }

        public AssetClassListField(IDynamicPropertyEditor editor, Action<int, int> updateViewModelHandler)
        {
            this.editor = editor;
            this.updateViewModelHandler = updateViewModelHandler;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            if (editor == null)
                return base.OnCreateView(inflater, container, savedInstanceState);

            view = inflater.Inflate(Resource.Layout.custom_field_aclistview, container, false);
            SetTitle(view, editor.Title);
            ConfigField(view);

            return view;
        }

        void SetTitle(View view, string title)
        {
            var titleControl = view.FindViewById<TextView>(Resource.Id.custom_field_aclistview_title);
            titleControl.Text = title;

            // System fields get an underlined title.
            if (editor.IsSystem)
            {
                titleControl.PaintFlags |= Android.Graphics.PaintFlags.UnderlineText;
            }
        }

        void ConfigField(View view)
        {
            var control = view.FindViewById<Spinner>(Resource.Id.custom_field_aclistview_control);
            control.Prompt = editor.Title;

            // The editor must be an AssetClassListBoxPropertyEditor; with any other type this cast
            // throws.
            var editorInstance = (AssetClassListBoxPropertyEditor)editor;
            // Only an int or long value counts as a selection; null or any other type selects ID
            // 0.
            var selectedId = (editor.Value is int || editor.Value is long) ? Convert.ToInt32(editor.Value) : 0;

            // When the editor has a DataSource, the insert below changes that list itself, so
            // later calls find ID 0 already present and add no second placeholder. Example:
            // DataSource IDs [5, 9] with value 9 become [0, 5, 9], and index 2 is selected.
            var source = editorInstance.DataSource ?? new List<AssetClass>();
            if (!source.Any(l => l.ID == 0))
            {
                source.Insert(0, new AssetClass(0, "--N/A--", "--N/A--"));
            }

            var selectedIndex = 0;
            // When no item has the current ID, index 0 stays selected, which is the placeholder
            // unless the source already held an ID 0 item elsewhere.
            var selectedListItem = source.FirstOrDefault(a => a.ID == selectedId);
            if (selectedListItem != null)
            {
                selectedIndex = source.IndexOf(selectedListItem);
            }

            listItems.Clear();
            listItems.AddRange(source);
            // Reset so that the selection made below on this newly inflated spinner is skipped as
            // well.
            initialCall = true;

            var adapter = new SpinAdapter(view.Context, Resource.Layout.grid_control, listItems);
            adapter.SetDropDownViewResource(Resource.Layout.grid_control_dropdown);
            // With this set, the adapter's add, insert, remove and clear calls refresh the spinner
            // automatically.
            adapter.SetNotifyOnChange(true);

            control.Adapter = adapter;

            if (selectedIndex >= 0)
            {
                control.SetSelection(selectedIndex);
            }

            // Handles a user pick: reads the item at the picked position, gets its Instance
            // property through reflection and, when that yields an AssetClass, stores its ID.
            control.ItemSelected += (s, e) =>
            {
                if (initialCall)
                {
                    initialCall = false;
                    return;
                }

                var selectedItem = control.Adapter.GetItem(e.Position);
                if (selectedItem != null)
                {
                    // If the item has no Instance property, or its value is not an AssetClass, the
                    // pick is ignored.
                    var prop = selectedItem.GetType().GetProperty("Instance");
                    var selectedLookupItem = (prop == null ? null : prop.GetValue(selectedItem, null)) as AssetClass;

                    if (selectedLookupItem != null)
                    {
                        // A null previous value is reported as 0.
                        var oldValue = editor.Value == null ? 0 : Convert.ToInt32(editor.Value);

                        // The value is written before the handler runs, so the handler already
                        // sees the new ID in the editor.
                        editor.Value = selectedLookupItem.ID;
                        if (updateViewModelHandler != null)
                        {
                            updateViewModelHandler(oldValue, selectedLookupItem.ID);
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Array adapter over AssetClass items that keeps its own reference to the list it was
        /// built with and renders each row by AssetClassName.
        /// </summary>
        public class SpinAdapter : ArrayAdapter<AssetClass>
        {
            readonly List<AssetClass> listItems;
            Context context;

            public SpinAdapter(Context context, int resourceId, List<AssetClass> values) : base(context, resourceId, values)
            {
                this.context = context;
                this.listItems = values;
            }

            /// <summary>
            /// Clear empties the adapter. listItems is then replaced by values, or kept as it is
            /// when values is null, and added back. Passing null therefore reloads the current
            /// items.
            /// </summary>
            public void SetValues(IEnumerable<AssetClass> values)
            {
                Clear();

                if (values != null)
                {
                    listItems.Clear();
                    foreach (var v in values)
                    {
                        listItems.Add(v);
                    }
                }

                AddAll(listItems);
                NotifyDataSetChanged();
            }

            /// <summary>
            /// These read listItems directly. GetItem returns null for a position outside
            /// 0..Count-1, and the item ID is simply the position.
            /// </summary>
            public int GetCount()
            {
                return listItems.Count;
            }

            public AssetClass GetItem(int position)
            {
                if (position < 0 || position >= listItems.Count)
                {
                    return null;
                }

                return listItems[position];
            }

            public long GetItemId(int position)
            {
                return position;
            }

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                // The context must be an Activity for this cast, and the root of the grid_control
                // layout must be a TextView. A new row view is inflated on every call; convertView
                // is not reused.
                var view = ((Activity)this.Context).LayoutInflater.Inflate(Resource.Layout.grid_control, parent, false);
                var textView = view as TextView;
                textView.Text = listItems[position].AssetClassName;

                return view;
            }

            public override View GetDropDownView(int position, View convertView, ViewGroup parent)
            {
                // Works like GetView, except that the root of the dropdown layout must be a
                // CheckedTextView.
                var view = ((Activity)this.Context).LayoutInflater.Inflate(Resource.Layout.grid_control_dropdown, parent, false);
                var textView = view as CheckedTextView;
                textView.Text = listItems[position].AssetClassName;

                return view;
            }
        }
    }
}
