/*
 * Builds and manages the Android fragments that edit or display an asset's properties for a shared
 * view-model provider. CreateAssetPropertiesView walks the property editors in Position order. For
 * each editor, CreateElement picks a fragment from a type-keyed table of factory methods, with
 * read-only and special-column overrides. The fragments are added in one transaction and recorded
 * by column name. The constructor registers UpcEpcModifiedHandler with the view model; it
 * refreshes the tracked Upc, Epc and BeaconID fragments and then the optional dual-tagging
 * provider. List and asset-class pickers push changes into the view model, then rebind sibling
 * lists or reapply hidden flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Util;
using Android.Views;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Managers;
using DrabeLix.Core.Devices;
using static DrabeLix.Core.Devices.BeaconReaderFactory;
using DrabeLix.Core.Model.AssetEdit;
using DrabeLix.Core.ViewModels;
using DrabeLix.Droid.Controls;
using DrabeLix.Droid.Providers.DualTagging;

namespace DrabeLix.Droid.Providers
{
    public class AssetEditProvider : IDisposable
    {
        /// <summary>
        /// Signature shared by every factory in elementCreators; the Activity is passed to all of
        /// them but only the asset-class factory uses it, for its UI-thread call.
        /// </summary>
        private delegate Fragment ElementCreatorMethod(IDynamicPropertyEditor editor, Activity activity);

        private Core.Providers.AssetEditProvider viewModelAssetEditProvider;
        /// <summary>
        /// Created only when the view model reports dual-tagging support, so it stays null
        /// otherwise and every use goes through the null-conditional operator.
        /// </summary>
        private readonly DualTaggingProvider dualTaggingProvider;
        /// <summary>
        /// Fragments for the Upc, Epc and BeaconID columns, captured in CreateAssetPropertiesView
        /// so UpcEpcModifiedHandler can push new values into them; each stays null until such a
        /// column is built.
        /// </summary>
        private Fragment upcElement = null;
        private Fragment epcElement = null;
        private Fragment beaconIDElement = null;

        /// <summary>
        /// Every created fragment, keyed by column name, or by "Key_" plus the title when the
        /// editor has no field configuration; a later property with the same key replaces the
        /// earlier entry.
        /// </summary>
        private readonly Dictionary<string, Fragment> fragments = new Dictionary<string, Fragment> ();
        /// <summary>
        /// Maps a property type to its fragment factory; types with no entry fall back to the
        /// read-only factory in CreateElement.
        /// </summary>
        private readonly Dictionary<CompactPropertyType, ElementCreatorMethod> elementCreators = new Dictionary<CompactPropertyType, ElementCreatorMethod>();


        public AssetEditProvider(Core.Providers.AssetEditProvider viewModelAssetEditProvider)
        {
            this.viewModelAssetEditProvider = viewModelAssetEditProvider;
            
            // A missing dual-tagging provider on the view model is treated the same as no support.
            if (viewModelAssetEditProvider.DualTaggingProvider?.DualTaggingSupport ?? false)
            {
                dualTaggingProvider = new DualTaggingProvider(viewModelAssetEditProvider.DualTaggingProvider);
            }

            // Registers the refresh callback so the view-model side can ask this class to update
            // the tag fragments after Upc, Epc or beacon values change.
            viewModelAssetEditProvider.UpcEpcModifiedHandler = new Action(this.UpcEpcModifiedHandler);

            elementCreators.Add(CompactPropertyType.Boolean, BooleanElementFactoryMethod);
            elementCreators.Add(CompactPropertyType.Integer, IntegerElementFactoryMethod);
            elementCreators.Add(CompactPropertyType.DateTime, DateTimeElementFactoryMethod);
            elementCreators.Add(CompactPropertyType.Date, DateElementFactoryMethod);
            elementCreators.Add(CompactPropertyType.Time, TimeElementFactoryMethod);
            elementCreators.Add(CompactPropertyType.Decimal, DecimalElementFactoryMethod);
            elementCreators.Add(CompactPropertyType.String, StringElementFactoryMethod);
            elementCreators.Add(CompactPropertyType.List, ListElementFactoryMethod);
        }

        public void UpcEpcModifiedHandler()
        {
            // Only fragments of the expected type are updated: an editable Upc column gets a
            // StringField from CreateElement, not a StringUpcField, and is left untouched here.
            if (upcElement != null && upcElement is StringUpcField)
            {
                (upcElement as StringUpcField).SetValue(viewModelAssetEditProvider.Asset.Upc);
            }
            if (epcElement != null && epcElement is StringReadonlyField)
            {
                (epcElement as StringReadonlyField).SetValue(viewModelAssetEditProvider.Asset.Epc);
            }
            if (beaconIDElement != null && beaconIDElement is StringReadonlyField)
            {
                (beaconIDElement as StringReadonlyField).SetValue(viewModelAssetEditProvider.Asset.BeaconIDFormated);
            }

            // Dual tagging
            dualTaggingProvider?.UpcEpcModifiedHandler();
        }

        /// <summary>
        /// Runs on the UI thread because it may show a dialog. The caller's list is copied and then
        /// cleared, so each batch of tags is offered once; a null or empty list does nothing.
        /// </summary>
        public void ShowReadedTags(List<BeaconTag> tags, Activity activity)
        {
            activity.RunOnUiThread(() => {
                if (tags != null)
                {
                    if (tags.Count > 1)
                    {
                        var tagsLocal = tags.ToList();
                        tags.Clear();
                        using (var b = new AlertDialog.Builder(activity))
                        {
                            AlertDialog alertDialog = null;

                            b.SetTitle("Please Select BLE Device ID");
                            // No item is preselected (-1). The click handler refers to
                            // alertDialog, which is assigned after Create below; the closure
                            // captures the variable, so by the time an item is tapped it holds the
                            // dialog and Dismiss reaches it.
                            b.SetSingleChoiceItems(tagsLocal.Select(tag => tag.TagIDWithoutUUID).ToArray(), -1, (s, e) =>
                            {
                                var index = e.Which;
                                // Guards against an index outside the copied list before selecting
                                // a tag.
                                if ((index > -1) && (index < tagsLocal.Count))
                                {
                                    var selection = tagsLocal[index];
                                    viewModelAssetEditProvider.SelectBeaconTag(selection);
                                    alertDialog?.Dismiss();
                                }
                            });

                            alertDialog = b.Create();
                            alertDialog.Show();
                        }
                    }
                    else if (tags.Count == 1)
                    {
                        // A single tag needs no choice and is selected directly.
                        var tagsLocal = tags.ToList();
                        tags.Clear();
                        viewModelAssetEditProvider.SelectBeaconTag(tagsLocal[0]);
                    }
                }
            });
        }

        private Fragment CreateElement(IDynamicPropertyEditor editor, Activity activity)
        {
            // Read-only editors, and the Assignee column when the view model supports updated
            // assigning, become read-only fields; for Assignee that yields the tappable picker
            // built in DefaultReadonlyElementFactoryMethod. The Assignee test here is
            // case-sensitive.
            if (editor.IsReadOnly || ((editor.FieldConfiguration?.Column.Equals("Assignee") ?? false) && viewModelAssetEditProvider.IsUpdatedAssigningSupported))
            {
                return DefaultReadonlyElementFactoryMethod(editor, activity);
            }

            // Editors without a field configuration are treated as strings, so an editable one
            // becomes a StringField.
            var type = editor.FieldConfiguration == null ? CompactPropertyType.String : editor.FieldConfiguration.Type;
            ElementCreatorMethod creator;

            // The asset-class column is matched after trimming and lowercasing, so " AssetClassID
            // " also gets the class picker whatever its declared type.
            if (editor.FieldConfiguration != null && editor.FieldConfiguration.Column.Trim().ToLower() == "assetclassid")
            {
                creator = AssetClassListElementFactoryMethod;
            }
            else if (!elementCreators.TryGetValue (type, out creator))
            {
                // Any type missing from elementCreators is shown read-only rather than failing.
                creator = DefaultReadonlyElementFactoryMethod;
            }

            return creator(editor, activity);
        }

        private Fragment BooleanElementFactoryMethod (IDynamicPropertyEditor editor, Activity activity)
        {
            return new BooleanField (editor);
        }

        private Fragment IntegerElementFactoryMethod(IDynamicPropertyEditor editor, Activity activity)
        {
            return new IntegerField(editor);
        }

        private Fragment DateTimeElementFactoryMethod(IDynamicPropertyEditor editor, Activity activity)
        {
            return new DateTimeField(editor);
        }

        private Fragment DateElementFactoryMethod(IDynamicPropertyEditor editor, Activity activity)
        {
            return new DateField(editor);
        }

        private Fragment TimeElementFactoryMethod(IDynamicPropertyEditor editor, Activity activity)
        {
            return new TimeField(editor);
        }

        private Fragment DecimalElementFactoryMethod(IDynamicPropertyEditor editor, Activity activity)
        {
            return new DecimalField(editor);
        }

        private Fragment StringElementFactoryMethod(IDynamicPropertyEditor editor, Activity activity)
        {
            return new StringField(editor);
        }

        private Fragment ListElementFactoryMethod(IDynamicPropertyEditor editor, Activity activity)
        {
            // After a list value changes, the view model is updated first and then every list
            // fragment is told which column changed, so lists that depend on it can reload their
            // items.
            return new ListField(editor, (column, id) =>
            {
                viewModelAssetEditProvider.UpdateListFields(column, id);

                foreach(var listField in fragments.Values.OfType<ListField>())
                {
                    listField.Rebind(column);
                }
            });
        }

        private Fragment AssetClassListElementFactoryMethod(IDynamicPropertyEditor editor, Activity activity)
        {
            // A new asset class can change which attributes apply, so after the view model updates
            // them the Hidden flags of both the editable and read-only property lists are
            // reapplied on the UI thread.
            return new AssetClassListField(editor, (oldValue, newValue) =>
            {
                viewModelAssetEditProvider.UpdateAssetClassAttributes(oldValue, newValue);
                activity.RunOnUiThread(() =>
                {
                    UpdateFragmentVisibility(viewModelAssetEditProvider.AssetPropertiesThreadSafe, activity);
                    UpdateFragmentVisibility(viewModelAssetEditProvider.AssetReadonlyPropertiesThreadSafe, activity);
                });
            });
        }

        /// <summary>
        /// Forwards a UPC to the view-model provider; StringUpcField fragments are constructed with
        /// this wrapper.
        /// </summary>
        public void AssignUpcToAsset(string upc)
        {
            viewModelAssetEditProvider.AssignUpcToAsset(upc);
        }

        /// <summary>
        /// Builds the display-only fragment for an editor. Upc and Assignee columns get special
        /// fragments; other editors get a StringReadonlyField whose text depends on the configured
        /// type, and any type not handled below keeps an empty text.
        /// </summary>
        private Fragment DefaultReadonlyElementFactoryMethod(IDynamicPropertyEditor editor, Activity activity)
        {
            if (editor.FieldConfiguration != null && editor.FieldConfiguration.Column == "Upc")
            {
                return new StringUpcField(editor, this, editor.Title, editor.Value == null ? string.Empty : editor.Value.ToString());
            }
            if (editor.FieldConfiguration != null && editor.FieldConfiguration.Column == "Assignee")
            {
                // Shown when the asset has no assignee or no employee is found for the ID.
                string assigneeName = "--N/A--";
                if (viewModelAssetEditProvider.Asset?.AssigneeID != null)
                {
                    var manager = new EmployeesManager();
                    var assignee = manager.GetById(viewModelAssetEditProvider.Asset.AssigneeID.Value);
                    if (assignee != null)
                    {
                        assigneeName = assignee.FullName;
                    }
                }
                var assigneeEditor = new StringReadonlyField(editor.Title, assigneeName, editor.IsSystem);
                // Tapping opens the assignee form; a non-null choice writes the new ID straight
                // onto the asset and updates the shown name, while a null result leaves both
                // unchanged.
                assigneeEditor.Tapped += (sender, args) => 
                {
                    viewModelAssetEditProvider.ViewModel.ShowAssigneeForm(string.Empty, employeeItem => 
                    {
                        if (employeeItem != null)
                        {
                            viewModelAssetEditProvider.Asset.AssigneeID = employeeItem.ID;
                            assigneeEditor.SetValue(employeeItem.Name);
                        }
                    });
                };

                return assigneeEditor;
            }
            var element = new StringReadonlyField (editor.Title, string.Empty, editor.IsSystem);
            // Editors without configuration and scalar types show Value.ToString(), e.g. a boolean
            // true shows "True"; a null value shows an empty string.
            if (editor.FieldConfiguration == null || 
                editor.FieldConfiguration.Type == CompactPropertyType.String || editor.FieldConfiguration.Type == CompactPropertyType.Integer || 
                editor.FieldConfiguration.Type == CompactPropertyType.Decimal || editor.FieldConfiguration.Type == CompactPropertyType.Boolean)
            {
                element = new StringReadonlyField(editor.Title, editor.Value == null ? string.Empty : editor.Value.ToString(), editor.IsSystem);
            }
            else if (editor.FieldConfiguration.Type == CompactPropertyType.Date)
            {
                // Date, DateTime and Time expect Value to be a boxed DateTime and format it with
                // the current culture's short date ("d"), general date/long time ("G") or long
                // time ("T") pattern.
                element = new StringReadonlyField(editor.Title, editor.Value == null ? string.Empty : ((DateTime)editor.Value).ToString("d"), editor.IsSystem);
            }
            else if (editor.FieldConfiguration.Type == CompactPropertyType.DateTime)
            {
                element = new StringReadonlyField(editor.Title, editor.Value == null ? string.Empty : ((DateTime)editor.Value).ToString("G"), editor.IsSystem);
            }
            else if (editor.FieldConfiguration.Type == CompactPropertyType.Time)
            {
                element = new StringReadonlyField(editor.Title, editor.Value == null ? string.Empty : ((DateTime)editor.Value).ToString("T"), editor.IsSystem);
            }
            else if (editor.FieldConfiguration.Type == CompactPropertyType.List)
            {
                // A list value is an item ID stored as int or long; it is converted to int and
                // looked up for its title. Any other value, or an ID with no matching item, shows
                // "--N/A--".
                if (editor.Value != null && (editor.Value is int || editor.Value is long))
                {
                    var listFieldsManager = new AssetListFieldsManager();
                    var listItem = listFieldsManager.Get(editor.FieldConfiguration.Column, Convert.ToInt32(editor.Value));
                    element = new StringReadonlyField(editor.Title, listItem == null ? "--N/A--" : listItem.Title, editor.IsSystem);
                }
                else
                {
                    element = new StringReadonlyField(editor.Title, "--N/A--", editor.IsSystem);
                }
            }
            return element;
        }

        /// <summary>
        /// Reapplies each property's Hidden flag to its already created fragment in one
        /// transaction. Properties without field configuration are skipped because they were stored
        /// under a "Key_" title key, not a column.
        /// </summary>
        private void UpdateFragmentVisibility(List<IDynamicPropertyEditor> assetProperties, Activity activity)
        {
            if (assetProperties == null || assetProperties.Count == 0)
            {
                return;
            }

            var transaction = activity.FragmentManager.BeginTransaction();
            foreach (var property in assetProperties)
            {
                if (property.FieldConfiguration != null)
                {
                    Fragment fragment;
                    // TryGetValue leaves fragment null when the column was never built, so unknown
                    // columns are ignored.
                    fragments.TryGetValue(property.FieldConfiguration.Column, out fragment);
                    if (fragment != null)
                    {
                        if (property.Hidden) transaction.Hide(fragment);
                        else transaction.Show(fragment);
                    }
                }
            }
            transaction.Commit();

        }

        /// <summary>
        /// Adds one fragment per property to the container view with ID assetPropertiesLayout, in
        /// Position order, within a single committed transaction. A null or empty list returns
        /// before any transaction is started.
        /// </summary>
        public void CreateAssetPropertiesView(string caption, int assetPropertiesLayout, List<IDynamicPropertyEditor> assetProperties, Activity activity)
        {
            if (assetProperties == null || assetProperties.Count == 0)
            {
                return;
            }

            var transaction = activity.FragmentManager.BeginTransaction();
            foreach (var property in assetProperties.OrderBy(p => p.Position))
            {
                string columnName = property.FieldConfiguration?.Column;
                string upcColumnName = "Upc";
                string epcColumnName = "Epc";
                string beaconIDColumnName = "BeaconID";

                var element = CreateElement(property, activity);
                // Unconfigured editors get a key built from their title; two such editors with the
                // same title share one key and the later one wins.
                string key = (property.FieldConfiguration == null ? $"Key_{property.Title}" : property.FieldConfiguration.Column);
                fragments[key] = element;

                transaction.Add(assetPropertiesLayout, element);
                // Every fragment is added even when hidden, so UpdateFragmentVisibility can later
                // show it without recreating it.
                if (property.Hidden) transaction.Hide(element);
                else transaction.Show(element);

                if (property.FieldConfiguration != null)
                {
                    // Tag columns are matched ignoring case; if a column name repeats, only its
                    // last fragment is tracked.
                    if (columnName.Equals(upcColumnName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        upcElement = element;
                    }
                    else if (columnName.Equals(epcColumnName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        epcElement = element;
                    }
                    else if (columnName.Equals(beaconIDColumnName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        beaconIDElement = element;
                    }

                    // Dual tagging
                    dualTaggingProvider?.CreateAssetPropertiesView(columnName, element);
                }
            }
            transaction.Commit();
        }

        /// <summary>
        /// Finds the StringField whose EditText is the activity's current focus by reference
        /// comparison; returns null when focus is on another view or nothing has focus.
        /// </summary>
        public StringField GetFocusedField(Activity activity)
        {
            StringField edittext = null;
            if (this.fragments != null)
            {
                foreach (var item in this.fragments.Values)
                {
                    var focused = activity.CurrentFocus;
                    if (item is StringField && (item as StringField).EditText == focused)
                    {
                        edittext = item as StringField;
                    }
                }
            }
            return edittext;
        }

        #region IDisposable Support
        /// <summary>
        /// Drops references to the view model, tracked fragments and factories, and disposes the
        /// dual-tagging provider; the fragments stay in the FragmentManager. Nothing is released on
        /// the disposing == false path.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                viewModelAssetEditProvider = null;
                dualTaggingProvider?.Dispose();
                upcElement = null;
                epcElement = null;
                beaconIDElement = null;
                elementCreators.Clear();
                fragments.Clear();
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
    }
}
