/*
 * Paints a diagram's location areas onto the given bitmap, adds pin icons and labels, gives the
 * bitmap to the ScaleImageView and, when the chosen location has an area, sets up a zoom onto it.
 * Drawing makes two passes over LocationAreas: first every polygon is filled and outlined, then
 * markers and text are drawn, so no later fill covers an earlier pin. Each marker is placed from
 * the bounding box of the area's Segments, where item[0] is x and item[1] is y. The chosen area's
 * box is kept in locals that the OnLoad callback reads later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content.Res;
using Android.Graphics;
using DrabeLix.Common.Entities.DiagramView;
using DrabeLix.Droid.Controls;

namespace DrabeLix.Droid.Utils.Design
{
    /// <summary>
    /// Diagram helper
    /// </summary>
    public static class DiagramHelper
    {
        #region Public methods

        /// <summary>
        /// Draw diagram
        /// </summary>
        /// <param name="resources">The resources.</param>
        /// <param name="imageView">The image view.</param>
        /// <param name="source">The source.</param>
        /// <param name="locationDiagram">The location diagram.</param>
        /// <param name="locationId">The location id.</param>
        /// <param name="assetCount">The asset count.</param>
        /// <param name="assetTitle">The asset title.</param>
        /// <returns>True if the area of the location is on the diagram</returns>
        public static bool DrawDiagram(Resources resources, ScaleImageView imageView, Bitmap source, LocationDiagram locationDiagram, int locationId, Dictionary<int, int> assetCount, string assetTitle)
        {
            bool userSelected = false;
            // A null dictionary and an empty one both count as no assets. That selects the yellow
            // pin, a single marker on the chosen area and the title text instead of per-area
            // counts.
            var hasAssets = assetCount != null && assetCount.Count > 0;

            //Init graphic colors and styles
            var canvas = new Canvas(source);
            var areaPaint = new Paint();
            var foregroundPaint = new Paint
            {
                StrokeWidth = 2,
                Color = Color.Silver
            };
            var blackTextPaint = new Paint(PaintFlags.AntiAlias | PaintFlags.LinearText)
            {
                TextSize = 22
            };
            // Drawn with stroke style over the same text that blackTextPaint fills, which gives
            // the title a black outline.
            var yellowTextPaint = new Paint(PaintFlags.AntiAlias | PaintFlags.LinearText)
            {
                TextSize = 22,
                Color = Color.Black,
                StrokeJoin = Paint.Join.Round,
                StrokeMiter = 3
            };

            yellowTextPaint.SetStyle(Paint.Style.Stroke);
            yellowTextPaint.SetTypeface(Typeface.DefaultBold);

            areaPaint.SetStyle(Paint.Style.Fill);
            foregroundPaint.SetStyle(Paint.Style.Stroke);
            blackTextPaint.SetStyle(Paint.Style.Fill);

            float selectedAreaX = 0;
            float selectedAreaY = 0;
            float selectedAreaWidth = 0;
            float selectedAreaHeight = 0;

            // Decoded and scaled to 96x96 once, then reused for every marker. The resource depends
            // on whether counts are shown.
            var iconBitmap = Bitmap.CreateScaledBitmap(BitmapFactory.DecodeResource(resources,
                hasAssets ? Resource.Drawable.pin_blue : Resource.Drawable.pin_yellow), 96, 96, false);

            //Start Draw
            //Demonstration of colored areas
            foreach (var area in locationDiagram.LocationAreas)
            {
                var path = new Path();

                //If equals colored area in red and set flag that user chosen point on diagram
                areaPaint.Color = area.LocationId == locationId ? Color.Argb(100, 255, 0, 0) : Color.Argb(100, 0, 0, 255);
                // Areas with no points are skipped in both passes. This also keeps Min and Max off
                // an empty sequence, where LINQ throws.
                if (area.Segments.Length > 0)
                {
                    if (area.LocationId == locationId)
                    {
                        // If several areas share locationId, the last one drawn sets the zoom box.
                        // Example: points (10,20), (110,20), (110,70) give X 10, Y 20, width 100,
                        // height 50.
                        selectedAreaX = area.Segments.Min(item => item[0]);
                        selectedAreaY = area.Segments.Min(item => item[1]);
                        selectedAreaWidth = area.Segments.Max(item => item[0]) - area.Segments.Min(item => item[0]);
                        selectedAreaHeight = area.Segments.Max(item => item[1]) - area.Segments.Min(item => item[1]);
                        userSelected = true;
                    }

                    path.MoveTo(area.Segments[0][0], area.Segments[0][1]);
                    for (var i = 1; i < area.Segments.Length; i++)
                    {
                        path.LineTo(area.Segments[i][0], area.Segments[i][1]);
                    }

                    // Closing joins the last point to the first, so the fill and the silver border
                    // cover the whole polygon.
                    path.Close();
                    //Colored area and border
                    canvas.DrawPath(path, areaPaint);
                    canvas.DrawPath(path, foregroundPaint);
                }
            }

            //Draw markers only in the end of drawing
            foreach (var area in locationDiagram.LocationAreas)
            {
                if (area.Segments.Length > 0)
                {
                    var x = area.Segments.Min(item => item[0]);
                    var y = area.Segments.Min(item => item[1]);
                    var width = area.Segments.Max(item => item[0]) - area.Segments.Min(item => item[0]);
                    var height = area.Segments.Max(item => item[1]) - area.Segments.Min(item => item[1]);

                    //Draw marker on center of area
                    if (hasAssets)
                    {
                        // When counts are shown, the pin is centred on the area. For the box
                        // above, the centre is (60, 45) and the 96-pixel pin starts at (12, -3),
                        // which ValidPoint moves to (12, 0).
                        canvas.DrawBitmap(iconBitmap,
                            ValidPoint((int) (x + width/2) - iconBitmap.Width/2),
                            ValidPoint((int) (y + height/2) - iconBitmap.Height/2),
                            null);

                        // Areas missing from the dictionary get a pin but no number.
                        if (assetCount.ContainsKey(area.LocationId))
                        {
                            var areaAssetCount = assetCount[area.LocationId];
                            var textRect = new Rect();
                            var text = areaAssetCount.ToString();

                            blackTextPaint.Color = Color.White;
                            blackTextPaint.SetTypeface(Typeface.Default);
                            blackTextPaint.GetTextBounds(text, 0, text.Length, textRect);

                            // Subtracting the exact centre of the text bounds puts the middle of
                            // the number on the area centre.
                            canvas.DrawText(text, ValidPoint((int) (x + width/2) - textRect.ExactCenterX()), ValidPoint((int) (y + height/2) - textRect.ExactCenterY()), blackTextPaint);
                        }
                    }
                    else
                    {
                        if (area.LocationId == locationId)
                        {
                            // Subtracting the full icon height, not half, puts the bottom edge of
                            // the pin at the area centre.
                            canvas.DrawBitmap(iconBitmap,
                                ValidPoint((int) (x + width/2) - iconBitmap.Width/2),
                                ValidPoint((int) (y + height/2) - iconBitmap.Height),
                                null);

                            var textRect = new Rect();

                            blackTextPaint.Color = new Color(43, 152, 137);
                            blackTextPaint.SetTypeface(Typeface.DefaultBold);
                            blackTextPaint.GetTextBounds(assetTitle, 0, assetTitle.Length, textRect);

                            // The title sits 20 pixels below the area centre, under the pin. It is
                            // drawn filled in teal, then drawn again at the same position with the
                            // outline paint.
                            canvas.DrawText(assetTitle, ValidPoint((int) (x + width/2) - textRect.ExactCenterX()), ValidPoint((int) (y + 20 + height/2) - textRect.ExactCenterY()), blackTextPaint);
                            canvas.DrawText(assetTitle, ValidPoint((int) (x + width/2) - textRect.ExactCenterX()), ValidPoint((int) (y + 20 + height/2) - textRect.ExactCenterY()), yellowTextPaint);
                        }
                    }
                }
            }

            //Sets the diagram as a background
            imageView.SetBackgroundColor(Color.White);
            // Set whether or not the chosen location was found, so the view always shows the
            // painted bitmap.
            imageView.SetImageBitmap(source);

            if (userSelected)
            {
                // The zoom waits for the view's OnLoad callback. The lambda captures the canvas
                // and the selected box.
                imageView.OnLoad = () =>
                {
                    // The 200 pixels add a margin around the box. Example: a 1000x800 canvas and a
                    // 100x50 box give a width ratio of 1000/300 ≈ 3.33 and a height ratio of
                    // 800/250 = 3.2. The smaller value, 3.2, becomes the scale, so both directions
                    // are met.
                    var viewRatioHeight = canvas.Height/(selectedAreaHeight + 200);
                    var viewRatioWidth = canvas.Width/(selectedAreaWidth + 200);

                    //For use center of selected area as center of image
                    var desiredScale = Math.Min(viewRatioHeight, viewRatioWidth);
                    // The box centre is converted with the view's current Scale and
                    // TranslateX/TranslateY before it is passed as the zoom focus.
                    imageView.ZoomTo(desiredScale,
                        (int) ((selectedAreaX + selectedAreaWidth/2)*imageView.Scale + imageView.TranslateX),
                        (int) ((selectedAreaY + selectedAreaHeight/2)*imageView.Scale + imageView.TranslateY));
                    imageView.Cutting();
                };
            }

            return userSelected;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Validate the point
        /// </summary>
        /// <param name="point">The point.</param>
        /// <returns>The point, or zero if it is negative</returns>
        private static float ValidPoint(float point)
        {
            // Only negative values are clamped. Coordinates past the right or bottom edge pass
            // through unchanged.
            return point < 0 ? 0 : point;
        }

        #endregion
    }
}
