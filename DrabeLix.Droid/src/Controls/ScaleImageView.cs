using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using DrabeLix.Droid.Views;

namespace DrabeLix.Droid.Controls
{
	/// <summary>
	/// Image view that fits its picture on layout and zooms it: a double tap zooms to the maximum
	/// around the tapped point, ZoomTo zooms to a given scale around a point, and Cutting keeps the
	/// picture over the view. Touches also go to the screen's gesture detector (swipe back).
	/// </summary>
	[Register("drabelix.droid.controls.ScaleImageView")]
	public class ScaleImageView : ImageView
	{
		private const float MaxScale = 5f;

		private readonly Matrix matrix = new Matrix();
		private GestureDetector gestureDetector;
		private int imageWidth;
		private int imageHeight;
		private float minScale = 1f;

		public ScaleImageView(Context context) : base(context)
		{
			Init();
		}

		public ScaleImageView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Init();
		}

		/// <summary>
		/// Runs once the picture has been fitted to the laid-out view, when Scale and the
		/// translation are known.
		/// </summary>
		public Action OnLoad { get; set; }

		public float Scale { get; private set; } = 1f;

		public float TranslateX { get; private set; }

		public float TranslateY { get; private set; }

		public override void SetImageBitmap(Bitmap bm)
		{
			base.SetImageBitmap(bm);
			imageWidth = bm?.Width ?? 0;
			imageHeight = bm?.Height ?? 0;
			if (Width > 0 && Height > 0)
				FitImage();
		}

		/// <summary>
		/// Zooms to the given scale keeping the view point (x, y) in place.
		/// </summary>
		public void ZoomTo(float scale, int x, int y)
		{
			var newScale = Math.Max(minScale, Math.Min(scale, MaxScale * minScale));
			var factor = newScale / Scale;
			TranslateX = x - (x - TranslateX) * factor;
			TranslateY = y - (y - TranslateY) * factor;
			Scale = newScale;
			ApplyMatrix();
		}

		public void MaxZoomTo(int x, int y)
		{
			ZoomTo(MaxScale * minScale, x, y);
		}

		/// <summary>
		/// Moves the picture so it leaves no empty border where it is larger than the view, and
		/// centres it where it is smaller.
		/// </summary>
		public void Cutting()
		{
			TranslateX = Clamp(TranslateX, Width, imageWidth * Scale);
			TranslateY = Clamp(TranslateY, Height, imageHeight * Scale);
			ApplyMatrix();
		}

		public override bool OnTouchEvent(MotionEvent e)
		{
			gestureDetector.OnTouchEvent(e);
			(Context as IGestureDetectorView)?.GestureDetector?.OnTouchEvent(e);
			return true;
		}

		protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
		{
			base.OnLayout(changed, left, top, right, bottom);
			FitImage();
		}

		private void Init()
		{
			SetScaleType(ScaleType.Matrix);
			gestureDetector = new GestureDetector(Context, new ScaleImageViewGestureDetector(this));
		}

		private void FitImage()
		{
			if (imageWidth == 0 || imageHeight == 0)
				return;

			minScale = Math.Min((float)Width / imageWidth, (float)Height / imageHeight);
			Scale = minScale;
			TranslateX = (Width - imageWidth * Scale) / 2;
			TranslateY = (Height - imageHeight * Scale) / 2;
			ApplyMatrix();

			OnLoad?.Invoke();
		}

		private void ApplyMatrix()
		{
			matrix.Reset();
			matrix.PostScale(Scale, Scale);
			matrix.PostTranslate(TranslateX, TranslateY);
			ImageMatrix = matrix;
		}

		private static float Clamp(float translate, int viewSize, float imageSize)
		{
			if (imageSize <= viewSize)
				return (viewSize - imageSize) / 2;

			return Math.Min(0, Math.Max(translate, viewSize - imageSize));
		}
	}
}
