/*
 * Shows a fixed title and a string value as read-only text, and exposes clicks as the Tapped
 * event. Handlers added before OnCreateView stores fieldView are queued and attached when the view
 * is created. Later additions and removals go straight to the view's Click event. SetValue changes
 * the shown text only once the view exists.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.App;
using Android.Views;
using Android.Widget;
using System.Linq;
using Android.Text;
using DrabeLix.Common;
using Android.Runtime;

namespace DrabeLix.Droid.Controls
{
	[Register("drabelix.droid.controls.StringReadonlyField")]
	public class StringReadonlyField: Fragment
	{
		public event EventHandler Tapped
		{
			add
			{
				Android.Views.View v = fieldView;
				if(v != null)
					v.Click += value;
				else
					delegatesQueue.Add(value);
			}
			remove
			{
				Android.Views.View v = fieldView;
				if(v != null)
					v.Click -= value;
			}
		}

		public string Title { get; }
		public string Value { get; }

		private Android.Views.View fieldView;
		/// <summary>
		/// Tapped handlers waiting for the view. OnCreateView attaches them and then empties the
		/// list.
		/// </summary>
		private readonly List<EventHandler> delegatesQueue = new List<EventHandler>();
		private readonly bool isSystem;


		public StringReadonlyField()
		{
		}

		/// <summary>
		/// Title, value and isSystem are set only through this constructor. With the parameterless
		/// one they stay null, null and false.
		/// </summary>
		public StringReadonlyField(string title, string value, bool isSystem)
		{
			this.Title = title;
			this.Value = value;
			this.isSystem = isSystem;
		}

		public override Android.Views.View OnCreateView(LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
		{
			var view = fieldView = inflater.Inflate(Resource.Layout.string_readonly_fragment, container, false);

			SetTitle(view, Title);
			SetValue(view, Value);

			if(delegatesQueue.Any())
			{
				foreach(var d in delegatesQueue)
					view.Click += d;
				delegatesQueue.Clear();
			}

			return view;
		}

		public void SetValue(string value)
		{
			var view = fieldView;
			if(view != null)
				SetValue(view, value);
		}

		private void SetTitle(Android.Views.View view, string title)
		{
			// The lookups tolerate a null view or a missing id, and leave the text unchanged in
			// either case.
			var label = view?.FindViewById<TextView>(Resource.Id.Title);
			if(label != null)
			{
				label.Text = title;
				if(isSystem)
					label.PaintFlags = label.PaintFlags | Android.Graphics.PaintFlags.UnderlineText;
			}
		}

		private void SetValue(Android.Views.View view, string value)
		{
			var control = view?.FindViewById<TextView>(Resource.Id.Content);
			if(control != null)
				control.Text = value;
		}
	}
}
