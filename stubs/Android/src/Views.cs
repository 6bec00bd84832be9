// Stand-in for Mono.Android's Android.Views: views and view groups as a plain object tree (ids,
// visibility, tags, click/touch/key events, listeners), the window of an activity, menus, input
// events, and the layout inflater (see Inflater.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    [Flags]
    public enum SoftInput
    {
        StateUnspecified = 0,
        StateUnchanged = 1,
        StateHidden = 2,
        StateAlwaysHidden = 3,
        StateVisible = 4,
        StateAlwaysVisible = 5,
        AdjustUnspecified = 0,
        AdjustResize = 16,
        AdjustPan = 32,
        AdjustNothing = 48
    }

    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0,
        Left = 3,
        Right = 5,
        Top = 48,
        Bottom = 80,
        CenterHorizontal = 1,
        CenterVertical = 16,
        Center = 17,
        Start = 8388611,
        End = 8388613,
        FillHorizontal = 7,
        FillVertical = 112,
        Fill = 119
    }

    public enum Keycode
    {
        Unknown = 0,
        Back = 4,
        Tab = 61,
        Enter = 66,
        Menu = 82,
        Search = 84,
        VolumeUp = 24,
        VolumeDown = 25,
        Del = 67,
        F7 = 137,
        F8 = 138
    }

    public enum KeyEventActions
    {
        Down = 0,
        Up = 1,
        Multiple = 2
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3,
        Outside = 4,
        Mask = 255
    }

    public enum WindowFeatures
    {
        NoTitle = 1,
        IndeterminateProgress = 5,
        ActionBar = 8
    }

    [Flags]
    public enum WindowManagerFlags
    {
        KeepScreenOn = 128,
        Fullscreen = 1024,
        Secure = 8192,
        DimBehind = 2
    }

    public interface IViewParent : Android.Runtime.IJavaObject
    {
        IViewParent Parent { get; }
    }

    public interface IMenuItem : Android.Runtime.IJavaObject
    {
        int ItemId { get; }

        bool IsChecked { get; }

        IMenuItem SetChecked(bool @checked);

        string TitleFormatted { get; }

        bool IsVisible { get; }

        IMenuItem SetVisible(bool visible);

        IMenuItem SetTitle(string title);

        IMenuItem SetEnabled(bool enabled);

        IMenuItem SetIcon(int iconRes);
    }

    public interface IMenu : Android.Runtime.IJavaObject
    {
        int Size();

        bool HasVisibleItems { get; }

        IMenuItem Add(int groupId, int itemId, int order, string title);

        IMenuItem Add(string title);

        IMenuItem FindItem(int id);

        IMenuItem GetItem(int index);

        void Clear();
    }

    public class MenuInflater : Java.Lang.Object
    {
        public void Inflate(int menuRes, IMenu menu)
        {
            // Only the android:id and android:title of each item are read, all added with group
            // and order 0; icons, groups and other item attributes are not applied as Android
            // does.
            var file = System.IO.Path.Combine(Android.Content.Res.ResourceTable.Directory ?? string.Empty, "menu", Android.Content.Res.ResourceTable.Name("menu", menuRes) + ".xml");
            System.Xml.Linq.XNamespace android = "http://schemas.android.com/apk/res/android";
            foreach (var item in System.Xml.Linq.XDocument.Load(file).Descendants("item"))
            {
                menu.Add(0, Android.Content.Res.ResourceTable.Reference((string)item.Attribute(android + "id")), 0, Android.Content.Res.ResourceTable.Resolve((string)item.Attribute(android + "title")));
            }
        }
    }

    public class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code)
        {
            Action = action;
            KeyCode = code;
        }

        public KeyEventActions Action { get; }

        public Keycode KeyCode { get; }

        /// <summary>
        /// Always 0, where Android counts the key's repeats.
        /// </summary>
        public int RepeatCount => 0;
    }

    public class MotionEvent : Java.Lang.Object
    {
        public MotionEvent(MotionEventActions action, float x, float y)
        {
            Action = action;
            ActionMasked = action;
            RawX = x;
            RawY = y;
        }

        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState)
            => new MotionEvent(action, x, y);

        public MotionEventActions Action { get; }

        public MotionEventActions ActionMasked { get; }

        public float RawX { get; }

        public float RawY { get; }

        /// <summary>
        /// GetX and GetY give the raw coordinates, where Android gives them relative to the view.
        /// </summary>
        public float GetX() => RawX;

        public float GetY() => RawY;

        public void Recycle()
        {
        }
    }

    public class View : Java.Lang.Object
    {
        private ViewStates visibility;
        private IOnClickListener clickListener;

        public View(Context context)
        {
            Context = context;
        }

        public View(Context context, IAttributeSet attrs)
            : this(context)
        {
        }

        public View(Context context, IAttributeSet attrs, int defStyleAttr)
            : this(context)
        {
        }

        public View(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public Context Context { get; private set; }

        public virtual int Id { get; set; } = -1;

        public Java.Lang.Object Tag { get; set; }

        public IViewParent Parent { get; internal set; }

        public virtual ViewStates Visibility
        {
            get => visibility;
            set => visibility = value;
        }

        public bool Enabled { get; set; } = true;

        public bool Focusable { get; set; }

        public bool FocusableInTouchMode { get; set; }

        public bool Clickable { get; set; }

        public bool LongClickable { get; set; }

        public bool HasOnClickListeners => Click != null || clickListener != null;

        public bool Selected { get; set; }

        public bool Activated { get; set; }

        /// <summary>
        /// Only this view's own Visibility counts, where Android also needs every ancestor visible
        /// and the view attached to a window.
        /// </summary>
        public bool IsShown => Visibility == ViewStates.Visible;

        public bool IsFocused { get; private set; }

        /// <summary>
        /// Never null here, where Android gives null while the view is not attached to a window.
        /// </summary>
        public Android.OS.IBinder WindowToken { get; } = new Android.OS.Binder();

        public bool HasFocus => IsFocused;

        public float Alpha { get; set; } = 1;

        public float TranslationX { get; set; }

        public float TranslationY { get; set; }

        public float Rotation { get; set; }

        public float ScaleX { get; set; } = 1;

        public float ScaleY { get; set; } = 1;

        public float Elevation { get; set; }

        /// <summary>
        /// Width and Height come only from positive LayoutParameters values, so MatchParent,
        /// WrapContent or no params give 0, where Android reports the laid-out size; Left and Top
        /// are always 0.
        /// </summary>
        public int Width => LayoutParameters?.Width > 0 ? LayoutParameters.Width : 0;

        public int Height => LayoutParameters?.Height > 0 ? LayoutParameters.Height : 0;

        public int MeasuredWidth => Width;

        public int MeasuredHeight => Height;

        public int Left => 0;

        public int Top => 0;

        public int PaddingLeft { get; private set; }

        public int PaddingTop { get; private set; }

        public int PaddingRight { get; private set; }

        public int PaddingBottom { get; private set; }

        public string ContentDescription { get; set; }

        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        public Android.Graphics.Drawables.Drawable Background { get; set; }

        public Android.Views.Animations.Animation Animation { get; private set; }

        public View RootView
        {
            get
            {
                View view = this;
                while (view.Parent is View parent)
                {
                    view = parent;
                }

                return view;
            }
        }

        public ViewTreeObserver ViewTreeObserver { get; } = new ViewTreeObserver();

        public event EventHandler Click;

        public event EventHandler<LongClickEventArgs> LongClick;

        public event EventHandler<TouchEventArgs> Touch;

        public event EventHandler<FocusChangeEventArgs> FocusChange;

        public event EventHandler<KeyEventArgs> KeyPress;

        public void SetOnClickListener(IOnClickListener listener) => clickListener = listener;

        /// <summary>
        /// Each Set...Listener call adds another handler to the event, so earlier listeners keep
        /// running, where Android replaces the previous listener.
        /// </summary>
        public void SetOnLongClickListener(IOnLongClickListener listener) => LongClick += (s, e) => e.Handled = listener.OnLongClick(this);

        public void SetOnTouchListener(IOnTouchListener listener) => Touch += (s, e) => e.Handled = listener.OnTouch(this, e.Event);

        public void SetOnFocusChangeListener(IOnFocusChangeListener listener) => FocusChange += (s, e) => listener.OnFocusChange(this, e.HasFocus);

        public void SetOnKeyListener(IOnKeyListener listener) => KeyPress += (s, e) => e.Handled = listener.OnKey(this, e.KeyCode, e.Event);

        /// <summary>Raises Click and the click listener, as a tap does. False when nothing listens.</summary>
        public virtual bool PerformClick()
        {
            var handled = Click != null || clickListener != null;
            Click?.Invoke(this, EventArgs.Empty);
            clickListener?.OnClick(this);
            return handled;
        }

        public virtual bool PerformLongClick()
        {
            // Handled starts true, so with no handler this returns true, where Android returns
            // false unless something consumes the long click.
            var args = new LongClickEventArgs(true);
            LongClick?.Invoke(this, args);
            return args.Handled;
        }

        public bool PerformKey(Keycode keyCode, KeyEvent e)
        {
            var args = new KeyEventArgs(true, keyCode, e);
            KeyPress?.Invoke(this, args);
            return args.Handled;
        }

        public virtual bool OnTouchEvent(MotionEvent e) => false;

        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            var args = new TouchEventArgs(true, e);
            Touch?.Invoke(this, args);
            return (Touch != null && args.Handled) || OnTouchEvent(e);
        }

        public View FindViewById(int id) => FindViewTraversal(v => v.Id == id && id != -1);

        public T FindViewById<T>(int id) where T : View => FindViewById(id) as T;

        /// <summary>
        /// A null tag matches the first view whose Tag is null, where Android returns null for a
        /// null tag.
        /// </summary>
        public View FindViewWithTag(Java.Lang.Object tag) => FindViewTraversal(v => Equals(v.Tag, tag));

        internal virtual View FindViewTraversal(Func<View, bool> match) => match(this) ? this : null;

        /// <summary>
        /// Focus is granted whatever Focusable says and no other view loses it, where Android
        /// refuses non-focusable views and moves focus away from the old holder.
        /// </summary>
        public bool RequestFocus()
        {
            IsFocused = true;
            FocusChange?.Invoke(this, new FocusChangeEventArgs(true, true));
            return true;
        }

        public void ClearFocus()
        {
            if (IsFocused)
            {
                IsFocused = false;
                FocusChange?.Invoke(this, new FocusChangeEventArgs(true, false));
            }
        }

        public void SetBackgroundColor(Color color) => Background = new Android.Graphics.Drawables.ColorDrawable(color);

        /// <summary>
        /// resid is ignored; the background becomes an empty Drawable.
        /// </summary>
        public void SetBackgroundResource(int resid) => Background = new Android.Graphics.Drawables.Drawable();

        public void SetBackgroundDrawable(Android.Graphics.Drawables.Drawable background) => Background = background;

        public void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left;
            PaddingTop = top;
            PaddingRight = right;
            PaddingBottom = bottom;
        }

        /// <summary>
        /// SetMinimumHeight, SetMinimumWidth, Invalidate, RequestLayout, Measure and BringToFront
        /// do nothing here; Measure does not call OnMeasure as Android does.
        /// </summary>
        public void SetMinimumHeight(int minHeight)
        {
        }

        public void SetMinimumWidth(int minWidth)
        {
        }

        public void Invalidate()
        {
        }

        public void RequestLayout()
        {
        }

        public void Measure(int widthMeasureSpec, int heightMeasureSpec)
        {
        }

        public void Layout(int l, int t, int r, int b) => OnLayout(true, l, t, r, b);

        public void BringToFront()
        {
        }

        public bool Post(Action action) => new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(action);

        public bool PostDelayed(Action action, long delayMillis) => new Android.OS.Handler(Android.OS.Looper.MainLooper).PostDelayed(action, delayMillis);

        /// <summary>
        /// The animation runs to its end before StartAnimation returns, where Android starts it on
        /// a later frame.
        /// </summary>
        public void StartAnimation(Android.Views.Animations.Animation animation)
        {
            Animation = animation;
            animation?.Run();
        }

        public void ClearAnimation() => Animation = null;

        /// <summary>
        /// The returned animator sets each property at once; SetDuration is ignored and Start does
        /// nothing.
        /// </summary>
        public ViewPropertyAnimator Animate() => new ViewPropertyAnimator(this);

        public virtual void Draw(Canvas canvas) => OnDraw(canvas);

        protected virtual void OnDraw(Canvas canvas)
        {
        }

        protected virtual void OnFinishInflate()
        {
        }

        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
        }

        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
        }

        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight)
        {
        }

        internal void FinishInflate() => OnFinishInflate();

        protected virtual void OnAttachedToWindow()
        {
        }

        protected virtual void OnDetachedFromWindow()
        {
        }

        protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
        }

        public interface IOnClickListener : Android.Runtime.IJavaObject
        {
            void OnClick(View v);
        }

        public interface IOnLongClickListener : Android.Runtime.IJavaObject
        {
            bool OnLongClick(View v);
        }

        public interface IOnTouchListener : Android.Runtime.IJavaObject
        {
            bool OnTouch(View v, MotionEvent e);
        }

        public interface IOnFocusChangeListener : Android.Runtime.IJavaObject
        {
            void OnFocusChange(View v, bool hasFocus);
        }

        public interface IOnKeyListener : Android.Runtime.IJavaObject
        {
            bool OnKey(View v, Keycode keyCode, KeyEvent e);
        }

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled)
            {
                Handled = handled;
            }

            public bool Handled { get; set; }
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e)
            {
                Handled = handled;
                Event = e;
            }

            public bool Handled { get; set; }

            public MotionEvent Event { get; }
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool handled, bool hasFocus)
            {
                Handled = handled;
                HasFocus = hasFocus;
            }

            public bool Handled { get; set; }

            public bool HasFocus { get; }
        }

        public class KeyEventArgs : EventArgs
        {
            public KeyEventArgs(bool handled, Keycode keyCode, KeyEvent e)
            {
                Handled = handled;
                KeyCode = keyCode;
                Event = e;
            }

            public bool Handled { get; set; }

            public Keycode KeyCode { get; }

            public KeyEvent Event { get; }
        }

        public static class MeasureSpec
        {
            /// <summary>
            /// The mode is dropped and the size returned, where Android packs the mode into the top
            /// bits.
            /// </summary>
            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => size;
        }
    }

    public enum MeasureSpecMode
    {
        Unspecified = 0,
        Exactly = 1073741824,
        AtMost = -2147483648
    }

    public class ViewTreeObserver : Java.Lang.Object
    {
        public event EventHandler GlobalLayout;

        internal void RaiseGlobalLayout() => GlobalLayout?.Invoke(this, EventArgs.Empty);
    }

    public class ViewPropertyAnimator : Java.Lang.Object
    {
        private readonly View view;

        internal ViewPropertyAnimator(View view)
        {
            this.view = view;
        }

        public ViewPropertyAnimator Alpha(float value)
        {
            view.Alpha = value;
            return this;
        }

        public ViewPropertyAnimator TranslationX(float value)
        {
            view.TranslationX = value;
            return this;
        }

        public ViewPropertyAnimator TranslationY(float value)
        {
            view.TranslationY = value;
            return this;
        }

        public ViewPropertyAnimator SetDuration(long duration) => this;

        /// <summary>The animation ends at once; the action runs on the main thread.</summary>
        public ViewPropertyAnimator WithEndAction(Java.Lang.IRunnable runnable)
        {
            view.Post(runnable.Run);
            return this;
        }

        public void Start()
        {
        }
    }

    /// <summary>
    /// DispatchTouchEvent is inherited from View unchanged, so touches are not routed to children
    /// as Android does.
    /// </summary>
    public class ViewGroup : View, IViewParent
    {
        private readonly List<View> children = new List<View>();

        public ViewGroup(Context context)
            : base(context)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
        }

        public ViewGroup(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public int ChildCount => children.Count;

        public View FocusedChild => children.FirstOrDefault(c => c.IsFocused || (c as ViewGroup)?.FocusedChild != null);

        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;

        public int IndexOfChild(View child) => children.IndexOf(child);

        public virtual void AddView(View child) => AddView(child, -1);

        /// <summary>
        /// An index beyond ChildCount appends the child, where Android throws
        /// IndexOutOfBoundsException; unset LayoutParameters stay null, where Android supplies the
        /// group's defaults.
        /// </summary>
        public virtual void AddView(View child, int index)
        {
            if (child.Parent != null)
            {
                throw new InvalidOperationException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            }

            if (index < 0 || index > children.Count)
            {
                children.Add(child);
            }
            else
            {
                children.Insert(index, child);
            }

            child.Parent = this;
        }

        public virtual void AddView(View child, LayoutParams @params)
        {
            child.LayoutParameters = @params;
            AddView(child);
        }

        public virtual void AddView(View child, int index, LayoutParams @params)
        {
            child.LayoutParameters = @params;
            AddView(child, index);
        }

        public virtual void AddView(View child, int width, int height) => AddView(child, new LayoutParams(width, height));

        public virtual void RemoveView(View view)
        {
            if (children.Remove(view))
            {
                view.Parent = null;
            }
        }

        public virtual void RemoveViewAt(int index) => RemoveView(children[index]);

        public virtual void RemoveAllViews()
        {
            foreach (var child in children.ToList())
            {
                RemoveView(child);
            }
        }

        public void RemoveAllViewsInLayout() => RemoveAllViews();

        internal override View FindViewTraversal(Func<View, bool> match)
        {
            if (match(this))
            {
                return this;
            }

            foreach (var child in children.ToList())
            {
                var found = child.FindViewTraversal(match);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int FillParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public LayoutParams(LayoutParams source)
                : this(source.Width, source.Height)
            {
            }

            public int Width { get; set; }

            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height)
                : base(width, height)
            {
            }

            public MarginLayoutParams(LayoutParams source)
                : base(source)
            {
            }

            public int LeftMargin { get; set; }

            public int TopMargin { get; set; }

            public int RightMargin { get; set; }

            public int BottomMargin { get; set; }

            public void SetMargins(int left, int top, int right, int bottom)
            {
                LeftMargin = left;
                TopMargin = top;
                RightMargin = right;
                BottomMargin = bottom;
            }
        }
    }

    /// <summary>The window of an activity or dialog: its decor view holds the content view.</summary>
    public class Window : Java.Lang.Object
    {
        private readonly Context context;
        private Android.Widget.FrameLayout decor;

        internal Window(Context context)
        {
            this.context = context;
        }

        public View DecorView => decor ??= new Android.Widget.FrameLayout(context);

        public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams();

        /// <summary>
        /// Always null, where Android gives the focused view in the window.
        /// </summary>
        public View CurrentFocus => null;

        internal void SetContentView(View view)
        {
            var root = (ViewGroup)DecorView;
            root.RemoveAllViews();
            root.AddView(view);
        }

        /// <summary>
        /// Gives null until DecorView has been read, where Android creates the decor view on
        /// demand.
        /// </summary>
        public View FindViewById(int id) => decor?.FindViewById(id);

        /// <summary>
        /// Soft input mode, the flag methods, SetLayout, SetGravity and SetTitle do nothing here,
        /// so Attributes is left unchanged.
        /// </summary>
        public void SetSoftInputMode(SoftInput mode)
        {
        }

        public void AddFlags(WindowManagerFlags flags)
        {
        }

        public void ClearFlags(WindowManagerFlags flags)
        {
        }

        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask)
        {
        }

        public bool RequestFeature(WindowFeatures featureId) => true;

        public void SetBackgroundDrawable(Android.Graphics.Drawables.Drawable drawable) => DecorView.Background = drawable;

        public void SetBackgroundDrawableResource(int resid) => DecorView.SetBackgroundResource(resid);

        public void SetLayout(int width, int height)
        {
        }

        public void SetGravity(GravityFlags gravity)
        {
        }

        public void SetTitle(string title)
        {
        }
    }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams()
            : base(MatchParent, MatchParent)
        {
        }

        public GravityFlags Gravity { get; set; }

        public float DimAmount { get; set; }

        public WindowManagerFlags Flags { get; set; }

        public float ScreenBrightness { get; set; }

        public int X { get; set; }

        public int Y { get; set; }
    }

    public interface IWindowManager : Android.Runtime.IJavaObject
    {
        Display DefaultDisplay { get; }
    }

    internal sealed class WindowManager : Java.Lang.Object, IWindowManager
    {
        public Display DefaultDisplay { get; } = new Display();
    }

    /// <summary>The screen: a portrait phone screen (720x1280, density 2).</summary>
    public class Display : Java.Lang.Object
    {
        public int Width => 720;

        public int Height => 1280;

        public SurfaceOrientation Rotation => SurfaceOrientation.Rotation0;

        /// <summary>
        /// Fills only the pixel width and height, leaving density and the other fields of
        /// outMetrics as they were.
        /// </summary>
        public void GetMetrics(DisplayMetrics outMetrics)
        {
            outMetrics.WidthPixels = Width;
            outMetrics.HeightPixels = Height;
        }

        public void GetSize(Point outSize)
        {
            outSize.X = Width;
            outSize.Y = Height;
        }
    }

    public enum SurfaceOrientation
    {
        Rotation0 = 0,
        Rotation90 = 1,
        Rotation180 = 2,
        Rotation270 = 3
    }

    public interface ISurfaceHolder : Android.Runtime.IJavaObject
    {
    }

    public interface ISurfaceHolderCallback : Android.Runtime.IJavaObject
    {
        void SurfaceChanged(ISurfaceHolder holder, [Android.Runtime.GeneratedEnum] Android.Graphics.Format format, int width, int height);

        void SurfaceCreated(ISurfaceHolder holder);

        void SurfaceDestroyed(ISurfaceHolder holder);
    }

    public class GestureDetector : Java.Lang.Object
    {
        private readonly IOnGestureListener listener;

        public GestureDetector(IOnGestureListener listener)
        {
            this.listener = listener;
        }

        public GestureDetector(Context context, IOnGestureListener listener)
            : this(listener)
        {
        }

        /// <summary>
        /// Only a Down action reaches the listener, via OnDown; taps, flings, scrolls and long
        /// presses are never detected as Android does.
        /// </summary>
        public bool OnTouchEvent(MotionEvent e) => e.Action == MotionEventActions.Down && listener.OnDown(e);

        public interface IOnGestureListener : Android.Runtime.IJavaObject
        {
            bool OnDown(MotionEvent e);

            bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);

            void OnLongPress(MotionEvent e);

            bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);

            void OnShowPress(MotionEvent e);

            bool OnSingleTapUp(MotionEvent e);
        }

        public interface IOnDoubleTapListener : Android.Runtime.IJavaObject
        {
            bool OnDoubleTap(MotionEvent e);

            bool OnDoubleTapEvent(MotionEvent e);

            bool OnSingleTapConfirmed(MotionEvent e);
        }

        public class SimpleOnGestureListener : Java.Lang.Object, IOnGestureListener, IOnDoubleTapListener
        {
            public virtual bool OnDown(MotionEvent e) => false;

            public virtual bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY) => false;

            public virtual void OnLongPress(MotionEvent e)
            {
            }

            public virtual bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY) => false;

            public virtual void OnShowPress(MotionEvent e)
            {
            }

            public virtual bool OnSingleTapUp(MotionEvent e) => false;

            public virtual bool OnDoubleTap(MotionEvent e) => false;

            public virtual bool OnDoubleTapEvent(MotionEvent e) => false;

            public virtual bool OnSingleTapConfirmed(MotionEvent e) => false;
        }
    }
}

namespace Android.Views.InputMethods
{
    public enum ImeAction
    {
        Unspecified = 0,
        None = 1,
        Go = 2,
        Search = 3,
        Send = 4,
        Next = 5,
        Done = 6,
        Previous = 7,
        ImeNull = 0
    }

    [Flags]
    public enum HideSoftInputFlags
    {
        None = 0,
        ImplicitOnly = 1,
        NotAlways = 2
    }

    [Flags]
    public enum ShowFlags
    {
        Implicit = 1,
        Forced = 2
    }

    [Flags]
    public enum ShowSoftInputFlags
    {
        None = 0,
        Implicit = 1,
        Forced = 2
    }

    public class InputMethodManager : Java.Lang.Object
    {
        public bool HideSoftInputFromWindow(Android.OS.IBinder windowToken, HideSoftInputFlags flags) => true;

        public bool ShowSoftInput(View view, ShowFlags flags) => true;

        public void ToggleSoftInput(ShowFlags showFlags, HideSoftInputFlags hideFlags)
        {
        }
    }
}

namespace Android.Views.Animations
{
    public class Transformation : Java.Lang.Object
    {
    }

    /// <summary>An animation: it runs to its end at once (there is no screen to animate on).</summary>
    public class Animation : Java.Lang.Object
    {
        public long Duration { get; set; }

        public bool FillAfter { get; set; }

        public IInterpolator Interpolator { get; set; }

        public event EventHandler<AnimationEndEventArgs> AnimationEnd;

        public event EventHandler<AnimationStartEventArgs> AnimationStart;

        /// <summary>
        /// Each call adds another listener and OnAnimationRepeat is never called, where Android
        /// replaces the listener.
        /// </summary>
        public void SetAnimationListener(IAnimationListener listener)
        {
            AnimationStart += (s, e) => listener.OnAnimationStart(this);
            AnimationEnd += (s, e) => listener.OnAnimationEnd(this);
        }

        public virtual bool WillChangeBounds() => false;

        protected virtual void ApplyTransformation(float interpolatedTime, Transformation t)
        {
        }

        internal void Run()
        {
            AnimationStart?.Invoke(this, new AnimationStartEventArgs(this));
            ApplyTransformation(1f, new Transformation());
            AnimationEnd?.Invoke(this, new AnimationEndEventArgs(this));
        }

        public interface IAnimationListener : Android.Runtime.IJavaObject
        {
            void OnAnimationEnd(Animation animation);

            void OnAnimationRepeat(Animation animation);

            void OnAnimationStart(Animation animation);
        }

        public class AnimationEndEventArgs : EventArgs
        {
            public AnimationEndEventArgs(Animation animation)
            {
                Animation = animation;
            }

            public Animation Animation { get; }
        }

        public class AnimationStartEventArgs : EventArgs
        {
            public AnimationStartEventArgs(Animation animation)
            {
                Animation = animation;
            }

            public Animation Animation { get; }
        }
    }

    public interface IInterpolator : Android.Runtime.IJavaObject
    {
    }

    public class LinearInterpolator : Java.Lang.Object, IInterpolator
    {
    }

    public class AnimationUtils : Java.Lang.Object
    {
        /// <summary>
        /// The id is ignored and a plain Animation with no effect comes back, where Android loads
        /// the animation resource.
        /// </summary>
        public static Animation LoadAnimation(Context context, int id) => new Animation();
    }
}
