// Stand-in for Mono.Android's Android.Widget: text views and edit texts (text held, change and
// editor-action events), buttons, check boxes, images, layouts, lists with adapters (items are
// made through the adapter; a click on an item raises ItemClick), spinners, toasts (printed).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
    public enum ToastLength
    {
        Short = 0,
        Long = 1
    }

    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1
    }

    public enum ScrollState
    {
        Idle = 0,
        TouchScroll = 1,
        Fling = 2
    }

    public enum ChoiceMode
    {
        None = 0,
        Single = 1,
        Multiple = 2
    }

    public class Toast : Java.Lang.Object
    {
        private readonly string text;

        private Toast(string text)
        {
            this.text = text;
        }

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        public static Toast MakeText(Context context, int resId, ToastLength duration) => new Toast(context.GetString(resId));

        public void SetGravity(GravityFlags gravity, int xOffset, int yOffset)
        {
        }

        /// <summary>
        /// Prints the text to the console with a "[toast]" prefix; nothing is drawn, unlike
        /// Android, which shows the toast on screen for the chosen duration.
        /// </summary>
        public void Show() => Console.WriteLine("[toast] " + text);
    }

    public partial class TextView : View
    {
        private readonly List<ITextWatcher> watchers = new List<ITextWatcher>();
        private string text = string.Empty;

        public TextView(Context context)
            : base(context)
        {
        }

        public TextView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public TextView(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
        }

        public TextView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        /// <summary>The text; setting it raises BeforeTextChanged, TextChanged and AfterTextChanged.</summary>
        public virtual string Text
        {
            get => text;
            set
            {
                var old = text;
                var newText = value ?? string.Empty;
                BeforeTextChanged?.Invoke(this, new TextChangedEventArgs(new Java.Lang.String(old), 0, old.Length, newText.Length));
                text = newText;
                var args = new TextChangedEventArgs(new Java.Lang.String(newText), 0, old.Length, newText.Length);
                TextChanged?.Invoke(this, args);
                foreach (var watcher in watchers.ToList())
                {
                    watcher.OnTextChanged(args.Text, 0, old.Length, newText.Length);
                }

                var editable = new Editable(newText);
                AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(editable));
                foreach (var watcher in watchers.ToList())
                {
                    watcher.AfterTextChanged(editable);
                }
            }
        }

        public Java.Lang.ICharSequence TextFormatted
        {
            get => new Java.Lang.String(Text);
            set => Text = value?.ToString();
        }

        /// <summary>
        /// Each read builds a new Editable from the current Text, which holds no link back to this
        /// view. Android instead returns the view's own editable buffer, or null when the text is
        /// not editable.
        /// </summary>
        public IEditable EditableText => new Editable(Text);

        public string Hint { get; set; }

        public Java.Lang.ICharSequence HintFormatted
        {
            get => new Java.Lang.String(Hint);
            set => Hint = value?.ToString();
        }

        public string Error { get; set; }

        public int CompoundDrawablePadding { get; set; }

        public float TextSize { get; set; } = 14;

        public GravityFlags Gravity { get; set; }

        public ImeAction ImeOptions { get; set; }

        public InputTypes InputType { get; set; }

        public PaintFlags PaintFlags { get; set; }

        public Typeface Typeface { get; set; }

        public int CurrentTextColor { get; private set; }

        /// <summary>
        /// Counts the newline-separated pieces of Text, so "a\nb" gives 2 and empty text gives 1.
        /// Android counts the lines of the laid-out text, including wrapped lines, and gives 0
        /// before any layout.
        /// </summary>
        public int LineCount => Text.Split('\n').Length;

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public event EventHandler<TextChangedEventArgs> BeforeTextChanged;

        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

        /// <summary>As in Mono.Android, the event and SetOnEditorActionListener share the view's one listener: the last set wins.</summary>
        public event EventHandler<EditorActionEventArgs> EditorAction
        {
            add
            {
                editorActionListener = null;
                editorAction += value;
            }

            remove => editorAction -= value;
        }

        private EventHandler<EditorActionEventArgs> editorAction;

        private IOnEditorActionListener editorActionListener;

        public void SetText(string text, BufferType type) => Text = text;

        public void SetText(int resid) => Text = Context.GetString(resid);

        public void SetText(Java.Lang.ICharSequence text, BufferType type) => Text = text?.ToString();

        public void SetTextColor(Color color) => CurrentTextColor = color.ToArgb();

        public void SetTextColor(int color) => CurrentTextColor = color;

        /// <summary>
        /// The unit is ignored and TextSize keeps the raw number. On Android the size is converted
        /// by its unit, and TextSize then reads back in pixels.
        /// </summary>
        public void SetTextSize(ComplexUnitType unit, float size) => TextSize = size;

        public void SetTextAppearance(Context context, int resId)
        {
        }

        /// <summary>
        /// The style argument is ignored and only the typeface is stored. Android applies the
        /// requested bold or italic style, faking it when the typeface lacks it.
        /// </summary>
        public void SetTypeface(Typeface tf, TypefaceStyle style) => Typeface = tf;

        public void SetSingleLine(bool singleLine)
        {
        }

        public void SetSingleLine()
        {
        }

        public void SetLines(int lines)
        {
        }

        public void SetMaxLines(int maxLines)
        {
        }

        public void SetHint(int resid) => Hint = Context.GetString(resid);

        public void SetSelectAllOnFocus(bool selectAllOnFocus)
        {
        }

        public void SetCompoundDrawablesRelativeWithIntrinsicBounds(int start, int top, int end, int bottom)
        {
        }

        public void SetHintTextColor(Color color)
        {
        }

        public void SetCompoundDrawablesWithIntrinsicBounds(int left, int top, int right, int bottom)
        {
        }

        public void SetCompoundDrawablesWithIntrinsicBounds(Android.Graphics.Drawables.Drawable left, Android.Graphics.Drawables.Drawable top, Android.Graphics.Drawables.Drawable right, Android.Graphics.Drawables.Drawable bottom)
        {
        }

        public void Append(string text) => Text += text;

        public void AddTextChangedListener(ITextWatcher watcher) => watchers.Add(watcher);

        public void RemoveTextChangedListener(ITextWatcher watcher) => watchers.Remove(watcher);

        public void SetOnEditorActionListener(IOnEditorActionListener listener)
        {
            editorAction = null;
            editorActionListener = listener;
        }

        /// <summary>The keyboard's action key (Done, Search, ...), as pressing it does: it comes with its Enter key event.</summary>
        public bool OnEditorAction(ImeAction actionCode)
        {
            // Android's TextView.onEditorAction gives its listener a null key event. When nothing
            // handles the action, Android also acts itself for Next, Previous or Done by moving
            // focus or closing the keyboard. This stub passes an Enter key-down event and takes no
            // default action.
            var key = new KeyEvent(KeyEventActions.Down, Keycode.Enter);
            var args = new EditorActionEventArgs(false, actionCode, key);
            editorAction?.Invoke(this, args);
            var handled = args.Handled;
            if (editorActionListener != null)
            {
                handled |= editorActionListener.OnEditorAction(this, actionCode, key);
            }

            return handled;
        }

        public interface IOnEditorActionListener : Android.Runtime.IJavaObject
        {
            bool OnEditorAction(TextView v, [Android.Runtime.GeneratedEnum] ImeAction actionId, KeyEvent e);
        }

        public enum BufferType
        {
            Normal = 0,
            Spannable = 1,
            Editable = 2
        }

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, ImeAction actionId, KeyEvent e)
            {
                Handled = handled;
                ActionId = actionId;
                Event = e;
            }

            public bool Handled { get; set; }

            public ImeAction ActionId { get; }

            public KeyEvent Event { get; }
        }
    }

    public static class TextViewExtensions
    {
        public static void SetText(this TextView view, string text) => view.Text = text;
    }

    public class EditText : TextView
    {
        public EditText(Context context)
            : base(context)
        {
        }

        public EditText(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public EditText(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
        }

        public EditText(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public int SelectionStart { get; private set; }

        public int SelectionEnd { get; private set; }

        /// <summary>
        /// Any index is stored unchecked, and the selection is not adjusted when Text changes
        /// later. Android throws IndexOutOfBoundsException when the index lies outside the text.
        /// </summary>
        public void SetSelection(int index)
        {
            SelectionStart = index;
            SelectionEnd = index;
        }

        public void SetSelection(int start, int stop)
        {
            SelectionStart = start;
            SelectionEnd = stop;
        }

        public void SelectAll() => SetSelection(0, Text.Length);
    }

    public class CheckedTextView : TextView
    {
        public CheckedTextView(Context context)
            : base(context)
        {
        }

        public CheckedTextView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public bool Checked { get; set; }

        public void Toggle() => Checked = !Checked;
    }

    public class AutoCompleteTextView : EditText
    {
        public AutoCompleteTextView(Context context)
            : base(context)
        {
        }

        public AutoCompleteTextView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public IListAdapter Adapter { get; set; }

        public int Threshold { get; set; }
    }

    public class Button : TextView
    {
        public Button(Context context)
            : base(context)
        {
        }

        public Button(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public Button(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
        }

        public Button(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }

    public class CompoundButton : Button
    {
        private bool isChecked;
        private IOnCheckedChangeListener listener;

        public CompoundButton(Context context)
            : base(context)
        {
        }

        public CompoundButton(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public CompoundButton(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
        }

        public void SetButtonDrawable(int resId)
        {
        }

        public void SetButtonDrawable(Android.Graphics.Drawables.Drawable drawable)
        {
        }

        public CompoundButton(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public virtual bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value)
                {
                    return;
                }

                isChecked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(this, value));
                listener?.OnCheckedChanged(this, value);
                if (value && this is RadioButton && Parent is RadioGroup group)
                {
                    group.Check(Id);
                }
            }
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public void SetOnCheckedChangeListener(IOnCheckedChangeListener listener) => this.listener = listener;

        public virtual void Toggle() => Checked = !Checked;

        public override bool PerformClick()
        {
            Toggle();
            return base.PerformClick();
        }

        public interface IOnCheckedChangeListener : Android.Runtime.IJavaObject
        {
            void OnCheckedChanged(CompoundButton buttonView, bool isChecked);
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(CompoundButton buttonView, bool isChecked)
            {
                ButtonView = buttonView;
                IsChecked = isChecked;
            }

            public CompoundButton ButtonView { get; }

            public bool IsChecked { get; }
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context)
            : base(context)
        {
        }

        public CheckBox(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public CheckBox(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
        }

        public CheckBox(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context)
            : base(context)
        {
        }

        public RadioButton(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        /// <summary>A tap checks it; a checked radio button stays checked.</summary>
        public override void Toggle()
        {
            if (!Checked)
            {
                base.Toggle();
            }
        }
    }

    public class Switch : CompoundButton
    {
        public Switch(Context context)
            : base(context)
        {
        }

        public Switch(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }
    }

    public class ToggleButton : CompoundButton
    {
        public ToggleButton(Context context)
            : base(context)
        {
        }

        public ToggleButton(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        /// <summary>
        /// Only stored here: checking or unchecking leaves Text as it is. Android's ToggleButton
        /// shows TextOn or TextOff as its text to match the checked state.
        /// </summary>
        public string TextOn { get; set; }

        public string TextOff { get; set; }
    }

    public class ImageView : View
    {
        public ImageView(Context context)
            : base(context)
        {
        }

        public ImageView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
        }

        public ImageView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public int ImageResource { get; private set; }

        public Android.Graphics.Drawables.Drawable Drawable { get; private set; }

        /// <summary>
        /// Only the id is stored and Drawable stays as it was. Android loads the resource and
        /// replaces the drawable. SetImageURI and the color filters below do nothing at all.
        /// </summary>
        public void SetImageResource(int resId) => ImageResource = resId;

        public Android.Graphics.Matrix ImageMatrix { get; set; } = new Android.Graphics.Matrix();

        public void SetImageDrawable(Android.Graphics.Drawables.Drawable drawable) => Drawable = drawable;

        public virtual void SetImageBitmap(Bitmap bm) => Drawable = new Android.Graphics.Drawables.BitmapDrawable(bm);

        public void SetImageURI(Android.Net.Uri uri)
        {
        }

        public void SetScaleType(ScaleType scaleType)
        {
        }

        public void SetColorFilter(Color color)
        {
        }

        public virtual void SetColorFilter(ColorFilter cf)
        {
        }

        public enum ScaleType
        {
            Matrix = 0,
            FitXy = 1,
            FitStart = 2,
            FitCenter = 3,
            FitEnd = 4,
            Center = 5,
            CenterCrop = 6,
            CenterInside = 7
        }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context)
            : base(context)
        {
        }

        public ImageButton(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public ImageButton(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context)
            : base(context)
        {
        }

        public ProgressBar(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public ProgressBar(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
        }

        /// <summary>
        /// Any value is stored as given. Android clamps progress into the bar's range, so with Max
        /// 100, setting 150 reads back as 100 there but as 150 here.
        /// </summary>
        public int Progress { get; set; }

        public int Max { get; set; } = 100;

        public bool Indeterminate { get; set; }
    }

    public partial class SeekBar : ProgressBar
    {
        public SeekBar(Context context)
            : base(context)
        {
        }

        public SeekBar(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        /// <summary>
        /// Nothing in this stub raises this event, so setting Progress never reaches it. On
        /// Android, a programmatic change notifies the listener with fromUser false.
        /// </summary>
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        public class ProgressChangedEventArgs : EventArgs
        {
            public ProgressChangedEventArgs(SeekBar seekBar, int progress, bool fromUser)
            {
                SeekBar = seekBar;
                Progress = progress;
                FromUser = fromUser;
            }

            public SeekBar SeekBar { get; }

            public int Progress { get; }

            public bool FromUser { get; }
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context)
            : base(context)
        {
        }

        public FrameLayout(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
        }

        public FrameLayout(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height)
                : base(width, height)
            {
            }

            public LayoutParams(int width, int height, GravityFlags gravity)
                : base(width, height)
            {
                Gravity = gravity;
            }

            public GravityFlags Gravity { get; set; }
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context)
            : base(context)
        {
        }

        public LinearLayout(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
        }

        public LinearLayout(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public Orientation Orientation { get; set; }

        public void SetGravity(GravityFlags gravity)
        {
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height)
                : base(width, height)
            {
            }

            public LayoutParams(int width, int height, float weight)
                : base(width, height)
            {
                Weight = weight;
            }

            public LayoutParams(ViewGroup.LayoutParams source)
                : base(source)
            {
            }

            public float Weight { get; set; }

            public GravityFlags Gravity { get; set; }
        }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context)
            : base(context)
        {
        }

        public RelativeLayout(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
        }

        public RelativeLayout(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height)
                : base(width, height)
            {
            }

            public LayoutParams(ViewGroup.LayoutParams source)
                : base(source)
            {
            }

            public void AddRule(LayoutRules verb)
            {
            }

            public void AddRule(LayoutRules verb, int anchor)
            {
            }
        }
    }

    public enum LayoutRules
    {
        LeftOf = 0,
        RightOf = 1,
        Above = 2,
        Below = 3,
        AlignParentLeft = 9,
        AlignParentTop = 10,
        AlignParentRight = 11,
        AlignParentBottom = 12,
        CenterInParent = 13,
        CenterHorizontal = 14,
        CenterVertical = 15
    }

    public class TableLayout : LinearLayout
    {
        public TableLayout(Context context)
            : base(context)
        {
        }

        public TableLayout(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }
    }

    public class TableRow : LinearLayout
    {
        public TableRow(Context context)
            : base(context)
        {
        }

        public TableRow(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }
    }

    public class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context)
            : base(context)
        {
        }

        public RadioGroup(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public int CheckedRadioButtonId { get; private set; } = -1;

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        /// <summary>A radio button added checked becomes the group's checked one.</summary>
        public override void AddView(View child, int index)
        {
            base.AddView(child, index);
            if (child is RadioButton button && button.Checked)
            {
                Check(button.Id);
            }
        }

        /// <summary>Checks the radio button of that id and unchecks the others, then raises CheckedChange.</summary>
        public void Check(int id)
        {
            if (CheckedRadioButtonId == id)
            {
                return;
            }

            CheckedRadioButtonId = id;
            for (var i = 0; i < ChildCount; i++)
            {
                if (GetChildAt(i) is RadioButton button)
                {
                    button.Checked = button.Id == id;
                }
            }

            CheckedChange?.Invoke(this, new CheckedChangeEventArgs(this, id));
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(RadioGroup group, int checkedId)
            {
                Group = group;
                CheckedId = checkedId;
            }

            public RadioGroup Group { get; }

            public int CheckedId { get; }
        }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context)
            : base(context)
        {
        }

        public ScrollView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public ScrollView(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
        }

        public void ScrollTo(int x, int y)
        {
        }

        public void SmoothScrollTo(int x, int y)
        {
        }

        /// <summary>
        /// Always returns true and moves nothing, since ScrollTo and SmoothScrollTo are empty.
        /// Android returns whether the scroll was consumed.
        /// </summary>
        public bool FullScroll(FocusSearchDirection direction) => true;
    }

    public enum FocusSearchDirection
    {
        Up = 33,
        Down = 130
    }

    public class HorizontalScrollView : FrameLayout
    {
        public HorizontalScrollView(Context context)
            : base(context)
        {
        }

        public HorizontalScrollView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }
    }

    public interface IAdapter : Android.Runtime.IJavaObject
    {
        int Count { get; }

        Java.Lang.Object GetItem(int position);

        long GetItemId(int position);

        View GetView(int position, View convertView, ViewGroup parent);
    }

    public interface IListAdapter : IAdapter
    {
    }

    public interface ISpinnerAdapter : IAdapter
    {
        View GetDropDownView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        protected BaseAdapter()
        {
        }

        protected BaseAdapter(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public abstract int Count { get; }

        public abstract Java.Lang.Object GetItem(int position);

        public abstract long GetItemId(int position);

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent);

        public virtual bool HasStableIds => false;

        public virtual bool IsEmpty => Count == 0;

        internal event EventHandler DataSetChanged;

        public virtual void NotifyDataSetChanged() => DataSetChanged?.Invoke(this, EventArgs.Empty);

        public virtual void NotifyDataSetInvalidated() => NotifyDataSetChanged();
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }

        public override Java.Lang.Object GetItem(int position) => this[position] as Java.Lang.Object;
    }

    public class ArrayAdapter : BaseAdapter
    {
        private readonly List<object> items;
        private readonly Context context;
        private readonly int resource;

        public ArrayAdapter(Context context, int textViewResourceId)
            : this(context, textViewResourceId, new object[0])
        {
        }

        public ArrayAdapter(Context context, int textViewResourceId, System.Collections.IList objects)
        {
            this.context = context;
            resource = textViewResourceId;
            items = objects.Cast<object>().ToList();
        }

        public Context Context => context;

        public override int Count => items.Count;

        public override Java.Lang.Object GetItem(int position) => items[position] as Java.Lang.Object ?? new Java.Lang.String(items[position]?.ToString());

        internal object ItemAt(int position) => items[position];

        public override long GetItemId(int position) => position;

        public void SetDropDownViewResource(int resource)
        {
        }

        /// <summary>
        /// Ignored: Add, AddAll and Clear notify on every call. With notifyOnChange false,
        /// Android's ArrayAdapter would not notify on those changes.
        /// </summary>
        public void SetNotifyOnChange(bool notifyOnChange)
        {
        }

        public void AddAll(System.Collections.ICollection collection)
        {
            items.AddRange(collection.Cast<object>());
            NotifyDataSetChanged();
        }

        public void Add(object item)
        {
            items.Add(item);
            NotifyDataSetChanged();
        }

        public void Clear()
        {
            items.Clear();
            NotifyDataSetChanged();
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // The resource id is never used, so each row is a plain TextView, and a convertView
            // that is not a TextView is thrown away. Android inflates the given layout and reuses
            // a non-null convertView.
            var view = convertView as TextView ?? new TextView(context);
            view.Text = items[position]?.ToString();
            return view;
        }
    }

    public class ArrayAdapter<T> : ArrayAdapter
    {
        public ArrayAdapter(Context context, int textViewResourceId)
            : base(context, textViewResourceId)
        {
        }

        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects)
            : base(context, textViewResourceId, objects.ToList())
        {
        }

        public ArrayAdapter(Context context, int textViewResourceId, T[] objects)
            : base(context, textViewResourceId, objects)
        {
        }

        public new T GetItem(int position) => (T)ItemAt(position);
    }

    public abstract class AdapterView : ViewGroup
    {
        public const int InvalidPosition = -1;

        private IOnItemClickListener itemClickListener;
        private IOnItemLongClickListener itemLongClickListener;

        protected AdapterView(Context context)
            : base(context)
        {
        }

        protected AdapterView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        protected AdapterView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        internal abstract IAdapter RawAdapter { get; }

        public int Count => RawAdapter?.Count ?? 0;

        public int SelectedItemPosition { get; private set; } = InvalidPosition;

        public Java.Lang.Object SelectedItem => SelectedItemPosition >= 0 ? RawAdapter?.GetItem(SelectedItemPosition) : null;

        /// <summary>
        /// Fixed to cover every item: 0 here, and Count - 1 for the last position. On Android both
        /// depend on which rows are currently on screen.
        /// </summary>
        public int FirstVisiblePosition => 0;

        public int LastVisiblePosition => Count - 1;

        public event EventHandler<ItemClickEventArgs> ItemClick;

        public event EventHandler<ItemLongClickEventArgs> ItemLongClick;

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public event EventHandler<NothingSelectedEventArgs> NothingSelected;

        public void SetOnItemClickListener(IOnItemClickListener listener) => itemClickListener = listener;

        public void SetOnItemLongClickListener(IOnItemLongClickListener listener) => itemLongClickListener = listener;

        public IOnItemClickListener OnItemClickListener
        {
            get => itemClickListener;
            set => itemClickListener = value;
        }

        public IOnItemLongClickListener OnItemLongClickListener
        {
            get => itemLongClickListener;
            set => itemLongClickListener = value;
        }

        public void SetOnItemSelectedListener(IOnItemSelectedListener listener)
        {
            // Each call adds further handlers, so listeners set earlier keep firing. Android
            // replaces the previous listener.
            ItemSelected += (s, e) => listener.OnItemSelected(this, e.View, e.Position, e.Id);
            NothingSelected += (s, e) => listener.OnNothingSelected(this);
        }

        public Java.Lang.Object GetItemAtPosition(int position) => RawAdapter?.GetItem(position);

        public long GetItemIdAtPosition(int position) => RawAdapter?.GetItemId(position) ?? -1;

        /// <summary>The item's view: its row when the list lays its rows out, else made by the adapter.</summary>
        public View GetItemView(int position) => this is AbsListView ? GetChildAt(position) : RawAdapter.GetView(position, null, this);

        /// <summary>A tap on the item: raises ItemClick and the item click listener.</summary>
        public bool PerformItemClick(View view, int position, long id)
        {
            var handled = ItemClick != null || itemClickListener != null;
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, view, position, id));
            itemClickListener?.OnItemClick(this, view, position, id);
            return handled;
        }

        public bool PerformItemLongClick(View view, int position, long id)
        {
            var args = new ItemLongClickEventArgs(false, this, view, position, id);
            ItemLongClick?.Invoke(this, args);
            var handled = args.Handled;
            if (itemLongClickListener != null)
            {
                handled |= itemLongClickListener.OnItemLongClick(this, view, position, id);
            }

            return handled;
        }

        public virtual void SetSelection(int position)
        {
            // ItemSelected or NothingSelected fires at once on every call, even when the position
            // is unchanged, and ItemSelected gets a null view. Android reports the selection
            // later, from layout, and only when it actually changes.
            SelectedItemPosition = position;
            if (position >= 0 && position < Count)
            {
                ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, null, position, GetItemIdAtPosition(position)));
            }
            else
            {
                NothingSelected?.Invoke(this, new NothingSelectedEventArgs(this));
            }
        }

        public interface IOnItemClickListener : Android.Runtime.IJavaObject
        {
            void OnItemClick(AdapterView parent, View view, int position, long id);
        }

        public interface IOnItemLongClickListener : Android.Runtime.IJavaObject
        {
            bool OnItemLongClick(AdapterView parent, View view, int position, long id);
        }

        public interface IOnItemSelectedListener : Android.Runtime.IJavaObject
        {
            void OnItemSelected(AdapterView parent, View view, int position, long id);

            void OnNothingSelected(AdapterView parent);
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; }

            public View View { get; }

            public int Position { get; }

            public long Id { get; }
        }

        public class ItemLongClickEventArgs : ItemClickEventArgs
        {
            public ItemLongClickEventArgs(bool handled, AdapterView parent, View view, int position, long id)
                : base(parent, view, position, id)
            {
                Handled = handled;
            }

            public bool Handled { get; set; }
        }

        public class ItemSelectedEventArgs : ItemClickEventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id)
                : base(parent, view, position, id)
            {
            }
        }

        public class NothingSelectedEventArgs : EventArgs
        {
            public NothingSelectedEventArgs(AdapterView parent)
            {
                Parent = parent;
            }

            public AdapterView Parent { get; }
        }
    }

    public abstract class AdapterView<T> : AdapterView where T : class, IAdapter
    {
        protected AdapterView(Context context)
            : base(context)
        {
        }

        protected AdapterView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        protected AdapterView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public virtual T Adapter { get; set; }

        internal override IAdapter RawAdapter => Adapter;
    }

    public abstract class AbsListView : AdapterView<IListAdapter>
    {
        private readonly HashSet<int> checkedPositions = new HashSet<int>();
        private IListAdapter adapter;

        protected AbsListView(Context context)
            : base(context)
        {
        }

        protected AbsListView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        protected AbsListView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        /// <summary>The adapter; the list lays its rows out as its children, again whenever the adapter's data change.</summary>
        public override IListAdapter Adapter
        {
            get => adapter;
            set
            {
                if (adapter is BaseAdapter old)
                {
                    old.DataSetChanged -= OnDataSetChanged;
                }

                adapter = value;
                if (adapter is BaseAdapter changing)
                {
                    changing.DataSetChanged += OnDataSetChanged;
                }

                OnDataSetChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>A change of the data lays the rows out again on the main thread, as the layout pass it asks for does.</summary>
        private void OnDataSetChanged(object sender, EventArgs e)
        {
            if (!Android.OS.Looper.MainLooper.IsCurrentThread)
            {
                Post(() => OnDataSetChanged(sender, e));
                return;
            }

            Layout(0, 0, 0, 0);
        }

        /// <summary>Lays out a row per item as its children, handing the adapter the old rows to reuse.</summary>
        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            // A child is built for every item, not just the visible ones, and no header or footer
            // views are added. Android's lists create rows only for what is on screen.
            var old = Enumerable.Range(0, ChildCount).Select(GetChildAt).ToList();
            RemoveAllViews();
            for (int position = 0, count = Count; position < count; position++)
            {
                AddView(adapter.GetView(position, position < old.Count ? old[position] : null, this));
            }
        }

        public ChoiceMode ChoiceMode { get; set; }

        /// <summary>
        /// Reports a position whenever exactly one item is checked, whatever the choice mode.
        /// Android reports a position only in single-choice mode.
        /// </summary>
        public int CheckedItemPosition => checkedPositions.Count == 1 ? checkedPositions.First() : InvalidPosition;

        public bool FastScrollEnabled { get; set; }

        public bool TextFilterEnabled { get; set; }

        public void SetItemChecked(int position, bool value)
        {
            // Positions are recorded even when ChoiceMode is None. Android ignores SetItemChecked
            // in that mode.
            if (ChoiceMode == ChoiceMode.Single)
            {
                checkedPositions.Clear();
            }

            if (value)
            {
                checkedPositions.Add(position);
            }
            else
            {
                checkedPositions.Remove(position);
            }
        }

        public bool IsItemChecked(int position) => checkedPositions.Contains(position);

        public void ClearChoices() => checkedPositions.Clear();

        public void SmoothScrollToPosition(int position)
        {
        }

        public event EventHandler<ScrollEventArgs> Scroll;

        public event EventHandler<ScrollStateChangedEventArgs> ScrollStateChanged;

        /// <summary>The user scrolled the list and let go: raises Scroll and ScrollStateChanged.</summary>
        public void PerformScroll(int firstVisibleItem, int visibleItemCount)
        {
            Scroll?.Invoke(this, new ScrollEventArgs(this, firstVisibleItem, visibleItemCount, Count));
            ScrollStateChanged?.Invoke(this, new ScrollStateChangedEventArgs(this, ScrollState.Idle));
        }

        public class ScrollStateChangedEventArgs : EventArgs
        {
            public ScrollStateChangedEventArgs(AbsListView view, ScrollState scrollState)
            {
                View = view;
                ScrollState = scrollState;
            }

            public AbsListView View { get; }

            public ScrollState ScrollState { get; }
        }

        public class ScrollEventArgs : EventArgs
        {
            public ScrollEventArgs(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount)
            {
                View = view;
                FirstVisibleItem = firstVisibleItem;
                VisibleItemCount = visibleItemCount;
                TotalItemCount = totalItemCount;
            }

            public AbsListView View { get; }

            public int FirstVisibleItem { get; }

            public int VisibleItemCount { get; }

            public int TotalItemCount { get; }
        }
    }

    public class ListView : AbsListView
    {
        /// <summary>
        /// Headers and footers are only kept in these lists. They never become rows and do not
        /// shift item positions. On Android, headers come first, and positions passed to item
        /// clicks count them.
        /// </summary>
        private readonly List<View> headers = new List<View>();
        private readonly List<View> footers = new List<View>();

        public ListView(Context context)
            : base(context)
        {
        }

        public ListView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public ListView(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs)
        {
        }

        public ListView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public Android.Graphics.Drawables.Drawable Divider { get; set; }

        public int DividerHeight { get; set; }

        public bool ItemsCanFocus { get; set; }

        public int HeaderViewsCount => headers.Count;

        public int FooterViewsCount => footers.Count;

        public void AddHeaderView(View v) => headers.Add(v);

        public void AddFooterView(View v) => footers.Add(v);

        public bool RemoveFooterView(View v) => footers.Remove(v);

        public bool RemoveHeaderView(View v) => headers.Remove(v);

        /// <summary>
        /// Always selects position 0. Android selects the first position after the headers, which
        /// is the header count.
        /// </summary>
        public void SetSelectionAfterHeaderView() => SetSelection(0);
    }

    public class GridView : AbsListView
    {
        public GridView(Context context)
            : base(context)
        {
        }

        public GridView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public int NumColumns { get; set; }
    }

    public abstract class AbsSpinner : AdapterView<ISpinnerAdapter>
    {
        protected AbsSpinner(Context context)
            : base(context)
        {
        }

        protected AbsSpinner(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        protected AbsSpinner(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }

    public class Spinner : AbsSpinner
    {
        public Spinner(Context context)
            : base(context)
        {
        }

        public Spinner(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public Spinner(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public string Prompt { get; set; }
    }

    public class DatePicker : FrameLayout
    {
        public DatePicker(Context context)
            : base(context)
        {
        }

        public DatePicker(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public int Year { get; private set; } = DateTime.Today.Year;

        /// <summary>Zero-based, as on Android.</summary>
        public int Month { get; private set; } = DateTime.Today.Month - 1;

        public int DayOfMonth { get; private set; } = DateTime.Today.Day;

        public DateTime DateTime => new DateTime(Year, Month + 1, DayOfMonth);

        private IOnDateChangedListener listener;

        public void Init(int year, int monthOfYear, int dayOfMonth, IOnDateChangedListener onDateChangedListener)
        {
            Year = year;
            Month = monthOfYear;
            DayOfMonth = dayOfMonth;
            listener = onDateChangedListener;
        }

        /// <summary>
        /// Notifies the listener even when the date is unchanged. Android notifies only when the
        /// new date differs.
        /// </summary>
        public void UpdateDate(int year, int month, int dayOfMonth)
        {
            Year = year;
            Month = month;
            DayOfMonth = dayOfMonth;
            listener?.OnDateChanged(this, year, month, dayOfMonth);
        }

        public interface IOnDateChangedListener : Android.Runtime.IJavaObject
        {
            void OnDateChanged(DatePicker view, int year, int monthOfYear, int dayOfMonth);
        }
    }

    public class TimePicker : FrameLayout
    {
        public TimePicker(Context context)
            : base(context)
        {
        }

        public TimePicker(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public int Hour { get; set; }

        public int Minute { get; set; }

        public Java.Lang.Integer CurrentHour
        {
            get => new Java.Lang.Integer(Hour);
            set => Hour = value.Value;
        }

        public Java.Lang.Integer CurrentMinute
        {
            get => new Java.Lang.Integer(Minute);
            set => Minute = value.Value;
        }

        public void SetIs24HourView(Java.Lang.Boolean is24HourView)
        {
        }

        public event EventHandler<TimeChangedEventArgs> TimeChanged;

        /// <summary>The user sets the time, as turning the dials does.</summary>
        public void SetTime(int hour, int minute)
        {
            Hour = hour;
            Minute = minute;
            TimeChanged?.Invoke(this, new TimeChangedEventArgs(this, hour, minute));
        }

        public class TimeChangedEventArgs : EventArgs
        {
            public TimeChangedEventArgs(TimePicker view, int hourOfDay, int minute)
            {
                View = view;
                HourOfDay = hourOfDay;
                Minute = minute;
            }

            public TimePicker View { get; }

            public int HourOfDay { get; }

            public int Minute { get; }
        }
    }

    public class PopupMenu : Java.Lang.Object
    {
        public PopupMenu(Context context, View anchor)
        {
        }

        public IMenu Menu { get; } = new SimpleMenu();

        public MenuInflater MenuInflater => new MenuInflater();

        public event EventHandler<MenuItemClickEventArgs> MenuItemClick;

        /// <summary>
        /// Does nothing, so Menu stays empty unless items are added in code. Android fills the menu
        /// from the menu resource.
        /// </summary>
        public void Inflate(int menuRes)
        {
        }

        /// <summary>The menu shown last, whose items the host can pick.</summary>
        public static PopupMenu Shown { get; private set; }

        public void Show()
        {
            Shown = this;
            // Prints the titles of the visible items to the console, joined by " | ", instead of
            // showing a popup; an empty menu prints just "[menu] ".
            Console.WriteLine("[menu] " + string.Join(" | ", Enumerable.Range(0, Menu.Size()).Select(Menu.GetItem).Where(i => i.IsVisible).Select(i => i.TitleFormatted)));
        }

        public void Dismiss()
        {
            if (Shown == this)
            {
                Shown = null;
            }
        }

        /// <summary>Picks a menu item, as a tap does; the menu closes.</summary>
        public void ClickItem(IMenuItem item)
        {
            Dismiss();
            MenuItemClick?.Invoke(this, new MenuItemClickEventArgs(true, item));
        }

        public class MenuItemClickEventArgs : EventArgs
        {
            public MenuItemClickEventArgs(bool handled, IMenuItem item)
            {
                Handled = handled;
                Item = item;
            }

            public bool Handled { get; set; }

            public IMenuItem Item { get; }
        }
    }

    internal sealed class SimpleMenu : Java.Lang.Object, IMenu
    {
        private readonly List<SimpleMenuItem> items = new List<SimpleMenuItem>();

        public int Size() => items.Count;

        public bool HasVisibleItems => items.Any(i => i.IsVisible);

        public IMenuItem Add(int groupId, int itemId, int order, string title)
        {
            var item = new SimpleMenuItem(itemId, title);
            items.Add(item);
            return item;
        }

        public IMenuItem Add(string title) => Add(0, 0, 0, title);

        public IMenuItem FindItem(int id) => items.FirstOrDefault(i => i.ItemId == id);

        public IMenuItem GetItem(int index) => items[index];

        public void Clear() => items.Clear();

        private sealed class SimpleMenuItem : Java.Lang.Object, IMenuItem
        {
            public SimpleMenuItem(int id, string title)
            {
                ItemId = id;
                TitleFormatted = title;
            }

            public int ItemId { get; }

            public string TitleFormatted { get; private set; }

            public IMenuItem SetTitle(string title)
            {
                TitleFormatted = title;
                return this;
            }

            public bool IsChecked { get; private set; }

            public IMenuItem SetChecked(bool @checked)
            {
                IsChecked = @checked;
                return this;
            }

            public bool IsVisible { get; private set; } = true;

            public IMenuItem SetVisible(bool visible)
            {
                IsVisible = visible;
                return this;
            }

            public IMenuItem SetEnabled(bool enabled) => this;

            public IMenuItem SetIcon(int iconRes) => this;
        }
    }
}
