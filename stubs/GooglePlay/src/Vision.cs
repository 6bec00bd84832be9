// Stand-in for Google Play services vision (Android.Gms.Vision, .Texts): text recognition from
// camera frames. The camera source hands its detector a frame at the requested rate while it
// runs; the recogniser reads the text the camera "sees" from the file named by the setting
// DRABELIX_CAMERA_TEXT_FILE (one text block a line, read afresh for each frame).
using System;
using System.IO;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;

namespace Android.Gms.Vision
{
    public enum CameraFacing
    {
        Back = 0,
        Front = 1
    }

    public class Frame : Java.Lang.Object
    {
        private readonly Metadata metadata = new Metadata();

        public Frame()
        {
        }

        /// <summary>A camera frame of that size (there are no image bytes to hand on).</summary>
        internal Frame(int width, int height)
        {
            metadata.Width = width;
            metadata.Height = height;
        }

        public Java.Nio.ByteBuffer GrayscaleImageData { get; private set; }

        public Bitmap Bitmap { get; private set; }

        public Metadata GetMetadata() => metadata;

        public class Metadata : Java.Lang.Object
        {
            public int Width { get; internal set; }

            public int Height { get; internal set; }

            public int Rotation { get; internal set; }
        }

        public class Builder : Java.Lang.Object
        {
            private readonly Frame frame = new Frame();

            public Builder SetBitmap(Bitmap image)
            {
                frame.Bitmap = image;
                frame.metadata.Width = image?.Width ?? 0;
                frame.metadata.Height = image?.Height ?? 0;
                return this;
            }

            public Builder SetRotation(int rotation)
            {
                frame.metadata.Rotation = rotation;
                return this;
            }

            public Frame Build() => frame;
        }
    }

    public class Detections : Java.Lang.Object
    {
        public Detections(SparseArray detectedItems)
        {
            DetectedItems = detectedItems;
        }

        public SparseArray DetectedItems { get; }
    }

    public abstract class Detector : Java.Lang.Object
    {
        private IProcessor processor;

        /// <summary>
        /// Always true here, while a real detector can report false until its native parts are
        /// available.
        /// </summary>
        public virtual bool IsOperational => true;

        public abstract SparseArray Detect(Frame frame);

        public virtual bool SetFocus(int id) => false;

        public void SetProcessor(IProcessor processor) => this.processor = processor;

        /// <summary>Runs the detector on a frame and hands its detections to the processor.</summary>
        public void ReceiveFrame(Frame frame) => processor?.ReceiveDetections(new Detections(Detect(frame)));

        public virtual void Release() => processor?.Release();

        public interface IProcessor : Android.Runtime.IJavaObject
        {
            void ReceiveDetections(Detections detections);

            void Release();
        }
    }

    public class CameraSource : Java.Lang.Object
    {
        private readonly Detector detector;
        private readonly Builder builder;
        private System.Threading.Timer timer;

        private CameraSource(Detector detector, Builder builder)
        {
            this.detector = detector;
            this.builder = builder;
        }

        /// <summary>Starts handing frames to the detector, on a thread of the camera's own.</summary>
        public void Start(ISurfaceHolder holder)
        {
            var period = TimeSpan.FromSeconds(1 / builder.Fps);
            // The holder is ignored, so there is no preview, and each frame carries only the
            // preview size with no image data.
            timer ??= new System.Threading.Timer(_ => detector.ReceiveFrame(new Frame(builder.Width, builder.Height)), null, period, period);
        }

        public void Stop()
        {
            timer?.Dispose();
            timer = null;
        }

        public void Release()
        {
            Stop();
            detector.Release();
        }

        public class Builder : Java.Lang.Object
        {
            private readonly Detector detector;

            public Builder(Context context, Detector detector)
            {
                this.detector = detector;
            }

            internal int Width { get; private set; } = 1024;

            internal int Height { get; private set; } = 768;

            internal float Fps { get; private set; } = 30;

            /// <summary>
            /// Facing and, below, autofocus are accepted but have no effect in this stub.
            /// </summary>
            public Builder SetFacing(CameraFacing facing) => this;

            public Builder SetRequestedPreviewSize(int width, int height)
            {
                Width = width;
                Height = height;
                return this;
            }

            public Builder SetRequestedFps(float fps)
            {
                Fps = fps;
                return this;
            }

            public Builder SetAutoFocusEnabled(bool autoFocusEnabled) => this;

            public CameraSource Build() => new CameraSource(detector, this);
        }
    }
}

namespace Android.Gms.Vision.Texts
{
    public class TextBlock : Java.Lang.Object
    {
        public TextBlock(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }

    /// <summary>Recognises the text the camera "sees": the lines of DRABELIX_CAMERA_TEXT_FILE, one block each.</summary>
    public class TextRecognizer : Detector
    {
        private TextRecognizer()
        {
        }

        public override SparseArray Detect(Frame frame)
        {
            var blocks = new SparseArray();
            var file = System.Environment.GetEnvironmentVariable("DRABELIX_CAMERA_TEXT_FILE");
            if (!string.IsNullOrEmpty(file) && File.Exists(file))
            {
                foreach (var line in File.ReadAllLines(file).Where(l => l.Trim().Length > 0))
                {
                    blocks.Put(blocks.Size(), new TextBlock(line.Trim()));
                }
            }

            return blocks;
        }

        public class Builder : Java.Lang.Object
        {
            public Builder(Context context)
            {
            }

            public TextRecognizer Build() => new TextRecognizer();
        }
    }
}
