/*
 * Edits a list-valued property as a spinner whose items come from a ListBoxPropertyEditor's
 * DataSource, with an Id -1 entry standing for no value. ConfigField builds the items, puts a
 * SpinAdapter over the fragment's listItems and selects the entry matching the editor's value. It
 * then handles later selections by writing the chosen Id to the editor and passing it, with the
 * field's column, to updateViewModelHandler. Rebind reloads the items for a named linked list into
 * the same adapter, and needs the view stored by OnCreateView.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.App;
using DrabeLix.Common.CustomEntities;
using DrabeLix.Common.Entities;
using DrabeLix.Core.Model.AssetEdit;
using System.Linq;
using Android.Runtime;
using System.Reflection;

namespace DrabeLix.Droid.Controls
{
	[Register("drabelix.droid.controls.ListField")]
	public class ListField : Fragment
	{
		private readonly IDynamicPropertyEditor editor;
		/// <summary>
		/// Receives the field configuration's column and the newly chosen Id after each user
		/// selection.
		/// </summary>
		private readonly Action<string, int> updateViewModelHandler;

		/// <summary>
		/// Array adapter that keeps its own reference to the item list and draws each spinner row
		/// and dropdown row from that list's Title values.
		/// </summary>
		public class SpinAdapter : ArrayAdapter<ListFieldItem>
		{
			readonly List<ListFieldItem> listItems;
			Context context;

			public SpinAdapter(Context context, int resourceId, List<ListFieldItem> values)
				: base(context, resourceId, values)
			{
				this.context = context;
				this.listItems = values;
			}

			/// <summary>
			/// Empties the adapter and, when values is non-null, refills listItems from it before
			/// re-adding listItems. With null, the old listItems are added back unchanged.
			/// </summary>
			public void SetValues(IEnumerable<ListFieldItem> values)
			{
				Clear();

				if (values != null)
				{
					listItems.Clear();
					foreach (var v in values)
						listItems.Add(v);
				}

				AddAll(listItems);
				this.NotifyDataSetChanged();
			}

			public int GetCount()
			{
				return listItems.Count;
			}

			public ListFieldItem GetItem(int position)
			{
				// Positions outside the list return null instead of throwing.
				if (position < 0 || position >= listItems.Count)
					return null;
				return listItems[position];
			}

			public long GetItemId(int position)
			{
				return position;
			}

			public override View GetView(int position, View convertView, ViewGroup parent)
			{
				var view = ((Activity)Context).LayoutInflater.Inflate(Resource.Layout.simple_spinner_item, parent, false);
				((TextView)view).Text = listItems[position].Title;
				return view;
			}

			public override View GetDropDownView(int position, View convertView, ViewGroup parent)
			{
				var view = ((Activity)Context).LayoutInflater.Inflate(Resource.Layout.simple_spinner_dropdown_item, parent, false);
				((CheckedTextView)view).Text = listItems[position].Title;
				return view;
			}
		}

		public ListField()
		{
		}

		public ListField(IDynamicPropertyEditor editor, Action<string, int> updateViewModelHandler)
			: base()
		{
			this.editor = editor;
			this.updateViewModelHandler = updateViewModelHandler;
		}

		View view;
		readonly List<ListFieldItem> listItems = new List<ListFieldItem>();

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			if (editor == null)
				return base.OnCreateView(inflater, container, savedInstanceState);

			view = inflater.Inflate(Resource.Layout.spinner_fragment, container, false);

			SetTitle(view, editor.Title);
			ConfigField(view);

			return view;
		}

		public void Rebind(string listName)
		{
			var config = (ListFieldConfiguration)editor.FieldConfiguration;
			// Only acts when listName matches the configured LinkedList, ignoring case. An empty
			// or null LinkedList never matches.
			if (string.IsNullOrEmpty(config.LinkedList) || config.LinkedList.ToUpper() != listName.ToUpper())
				return;

			var spin = view.FindViewById<Spinner>(Resource.Id.DropDownList);

			var l = (ListBoxPropertyEditor)editor;
			// A value that is not an int or a long, null included, selects Id -1, which is the
			// no-value entry's Id.
			var selectedId = (editor.Value is int || editor.Value is long) ? Convert.ToInt32(editor.Value) : -1;
			var entities = l.DataSource ?? new List<ListFieldItem>();

			// Unlike ConfigField, this adds the no-value entry only for optional fields. The entry
			// goes into the editor's DataSource list itself, and the All check keeps a repeat call
			// from adding a second one.
			if (!l.IsRequired)
			{
				if (entities.All(i => i.Id != -1))
					entities.Insert(0, new ListFieldItem(-1, String.Empty, "--N/A--", "--N/A--"));
			}

			int position = -1;
			var selected = entities.FirstOrDefault(a => a.Id == selectedId);
			if (selected != null)
				position = entities.IndexOf(selected);

			((SpinAdapter)spin.Adapter).SetValues(entities);
			if (position >= 0)
				spin.SetSelection(position);
		}

		private void SetTitle(View view, string title)
		{
			var label = view.FindViewById<TextView>(Resource.Id.Content);
			label.Text = title;
			if (editor.IsSystem)
				label.PaintFlags = label.PaintFlags | Android.Graphics.PaintFlags.UnderlineText;
		}

		/// <summary>
		/// Stays true until the first ItemSelected event after ConfigField. The handler swallows
		/// that event, so the initial selection is not written back to the editor.
		/// </summary>
		bool initialCall = true;
		private void ConfigField(View view)
		{
			var control = view.FindViewById<Spinner>(Resource.Id.DropDownList);
			control.Prompt = editor.Title;

			var l = (ListBoxPropertyEditor)editor;
			var selectedId = (editor.Value is int || editor.Value is long) ? Convert.ToInt32(editor.Value) : -1;
			var items = l.DataSource ?? new List<ListFieldItem>();

			// ConfigField adds the no-value entry whether or not the field is required, unless an
			// item with Id -1 already exists.
			if (items.All(i => i.Id != -1))
				items.Insert(0, new ListFieldItem(-1, String.Empty, "--N/A--", "--N/A--"));

			int position = -1;
			var selected = items.FirstOrDefault(a => a.Id == selectedId);
			if (selected != null)
				position = items.IndexOf(selected);
			listItems.Clear();
			listItems.AddRange(items);
			initialCall = true;

			var adapter = new SpinAdapter(view.Context, Resource.Layout.simple_spinner_item, listItems);
			adapter.SetDropDownViewResource(Resource.Layout.simple_spinner_dropdown_item);
			adapter.SetNotifyOnChange(true);

			control.Adapter = adapter;
			if (position >= 0)
				control.SetSelection(position);

			control.ItemSelected += delegate (object s, AdapterView.ItemSelectedEventArgs e)
			{
				if (initialCall)
				{
					// here event initialization is performed 
					// which is called automatically
					initialCall = false;
					return;
				}

				var spinner = (Spinner)s;
				var item = (Java.Lang.Object)spinner.Adapter.GetItem(e.Position);

				if (item != null)
				{
					// extract value from the wrapping object's 'Instance' property
					var instanceProperty = item.GetType().GetProperty("Instance");
					var itemValue = instanceProperty == null ? null: instanceProperty.GetValue(item, null);

					// get 'Id'
					var id = (itemValue as ListFieldItem)?.Id;

					if (id != null)
					{
						// Only an item that unwraps to a ListFieldItem writes back. Anything else
						// leaves both the editor and the view model unchanged.
						editor.Value = id.Value;
						updateViewModelHandler?.Invoke(editor.FieldConfiguration.Column, id.Value);
					}
				}
			};
		}
	}
}
