/*
 * Draws a bitmap repeated in both directions, clipped to a rounded rectangle that fills the
 * drawable's bounds.
 */
namespace DrabeLix.Droid.Utils
{
    using Android.Content;
    using Android.Graphics;
    using Android.Graphics.Drawables;
    using Android.OS;

    public class CurvedAndTiledDrawable : Drawable
    {
        private float cornerRadiusPx;

        private RectF rect = new Android.Graphics.RectF();

        private BitmapShader bitmapShader;

        private Paint tilePaint;

        public CurvedAndTiledDrawable(Context applicationContext, Bitmap bitmap, int cornerRadiusDp)
        {
            // The radius is converted once here, and later bounds changes reuse it.
            this.cornerRadiusPx = UIHelper.DpToPx(applicationContext, cornerRadiusDp);

            // Repeat tiling fills any area larger than the bitmap.
            this.bitmapShader = new BitmapShader(bitmap, Shader.TileMode.Repeat, Shader.TileMode.Repeat);

            this.tilePaint = new Paint();
            this.tilePaint.AntiAlias = true;
            this.tilePaint.SetShader(this.bitmapShader);
        }

        /// <summary>
        /// Translucent because the rounded corners leave uncovered pixels.
        /// </summary>
        public override int Opacity => (int)Format.Translucent;

        public override void Draw(Canvas canvas)
        {
            canvas.DrawRoundRect(this.rect, this.cornerRadiusPx, this.cornerRadiusPx, this.tilePaint);
        }

        public override void SetAlpha(int alpha)
        {
            this.tilePaint.Alpha = alpha;
        }

        public override void SetColorFilter(ColorFilter cf)
        {
            this.tilePaint.SetColorFilter(cf);
        }

        protected override void OnBoundsChange(Rect bounds)
        {
            base.OnBoundsChange(bounds);

            // The rect sits at the origin with the bounds' width and height. Until the first
            // bounds change it is empty and nothing is drawn.
            this.rect.Set(0.0f, 0.0f, bounds.Width(), bounds.Height());
        }
    }
}
