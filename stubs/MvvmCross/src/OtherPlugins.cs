// Stand-in for MvvmCross's File, WebBrowser, Visibility and Messenger plug-ins (the project's
// fork), written from the project's callers. Files live on the real file system, in the app's
// data folder; zip archives use System.IO.Compression.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace Cirrious.MvvmCross.Plugins.File
{
    using Cirrious.MvvmCross.ExtensionMethods;
    using Cirrious.MvvmCross.Interfaces.Plugins;
    using Cirrious.MvvmCross.Interfaces.ServiceProvider;

    public enum ImageQuality
    {
        Low,
        Medium,
        High,
        Original
    }

    public interface IMvxArchivator
    {
        /// <summary>Zips the files (each under its own file name) into archivePath.</summary>
        void CreateZipArchive(string archivePath, IEnumerable<string> files);

        /// <summary>Writes the archive's entry fileName (else its first database entry, else its
        /// first entry) to folder/fileName.</summary>
        void ExtractFile(string archivePath, string folder, string fileName);
    }

    public interface IMvxSimpleFileStoreService
    {
        string EnvironmentFolderPath { get; }
        Dictionary<ImageQuality, int> GetImageSizes(string path);
        string ToFileSizeString(int size);
        void CompressImage(string sourcePath, string fileName, string folder, ImageQuality quality);
        byte[] GetImageBytes(string path);
        IEnumerable<string> FindFiles(string folder, string searchPattern);
        void DeleteFile(string path);
        IMvxArchivator GetArchivator();
    }

    public class PluginLoader
        : IMvxPluginLoader
        , IMvxServiceConsumer<IMvxPluginManager>
    {
        public static readonly PluginLoader Instance = new PluginLoader();

        public void EnsureLoaded()
        {
            this.GetService<IMvxPluginManager>().EnsureLoaded<PluginLoader>();
        }
    }
}

namespace Cirrious.MvvmCross.Plugins.File.Droid
{
    using Cirrious.MvvmCross.ExtensionMethods;
    using Cirrious.MvvmCross.Interfaces.Plugins;
    using Cirrious.MvvmCross.Interfaces.ServiceProvider;

    public class Plugin : IMvxPlugin, IMvxServiceProducer<IMvxSimpleFileStoreService>
    {
        public void Load()
        {
            this.RegisterServiceInstance<IMvxSimpleFileStoreService>(new MvxAndroidFileStoreService());
        }
    }

    /// <summary>The real file system. No image codec is at hand here, so an image is stored
    /// as it is whatever the quality asked: only its original size is offered.</summary>
    public class MvxAndroidFileStoreService : IMvxSimpleFileStoreService, IMvxArchivator
    {
        public string EnvironmentFolderPath
        {
            get { return Cirrious.MvvmCross.Platform.MvxDataFolder.Path; }
        }

        public Dictionary<ImageQuality, int> GetImageSizes(string path)
        {
            return new Dictionary<ImageQuality, int> { { ImageQuality.Original, (int)new FileInfo(path).Length } };
        }

        public string ToFileSizeString(int size)
        {
            if (size >= 1024 * 1024)
            {
                return string.Format(CultureInfo.InvariantCulture, "{0:0.#} MB", size / 1048576.0);
            }

            return size >= 1024 ? string.Format(CultureInfo.InvariantCulture, "{0:0.#} KB", size / 1024.0) : size + " B";
        }

        public void CompressImage(string sourcePath, string fileName, string folder, ImageQuality quality)
        {
            System.IO.File.Copy(sourcePath, Path.Combine(folder, fileName), true);
        }

        public byte[] GetImageBytes(string path)
        {
            return System.IO.File.ReadAllBytes(path);
        }

        public IEnumerable<string> FindFiles(string folder, string searchPattern)
        {
            return Directory.GetFiles(folder, searchPattern);
        }

        public void DeleteFile(string path)
        {
            System.IO.File.Delete(path);
        }

        public IMvxArchivator GetArchivator()
        {
            return this;
        }

        public void CreateZipArchive(string archivePath, IEnumerable<string> files)
        {
            using (var archive = ZipFile.Open(archivePath, ZipArchiveMode.Create))
            {
                foreach (var file in files)
                {
                    archive.CreateEntryFromFile(file, Path.GetFileName(file));
                }
            }
        }

        public void ExtractFile(string archivePath, string folder, string fileName)
        {
            using (var archive = ZipFile.OpenRead(archivePath))
            {
                var entry = archive.GetEntry(fileName)
                            ?? archive.Entries.FirstOrDefault(e => e.Name.EndsWith(".sdf", StringComparison.OrdinalIgnoreCase))
                            ?? archive.Entries.First();
                entry.ExtractToFile(Path.Combine(folder, fileName), true);
            }
        }
    }
}

namespace Cirrious.MvvmCross.Plugins.WebBrowser
{
    using Cirrious.MvvmCross.ExtensionMethods;
    using Cirrious.MvvmCross.Interfaces.Plugins;
    using Cirrious.MvvmCross.Interfaces.ServiceProvider;

    public interface IMvxWebBrowserTask
    {
        void ShowWebPage(string url);
    }

    public class PluginLoader
        : IMvxPluginLoader
        , IMvxServiceConsumer<IMvxPluginManager>
    {
        public static readonly PluginLoader Instance = new PluginLoader();

        public void EnsureLoaded()
        {
            this.GetService<IMvxPluginManager>().EnsureLoaded<PluginLoader>();
        }
    }
}

namespace Cirrious.MvvmCross.Plugins.WebBrowser.Droid
{
    using Cirrious.MvvmCross.ExtensionMethods;
    using Cirrious.MvvmCross.Interfaces.Plugins;
    using Cirrious.MvvmCross.Interfaces.ServiceProvider;
    using Cirrious.MvvmCross.Interfaces.Platform.Diagnostics;
    using Cirrious.MvvmCross.Platform.Diagnostics;

    public class Plugin : IMvxPlugin, IMvxServiceProducer<IMvxWebBrowserTask>
    {
        public void Load()
        {
            this.RegisterServiceInstance<IMvxWebBrowserTask>(new MvxWebBrowserTask());
        }
    }

    /// <summary>No browser on this host: the page asked for is written to the trace.</summary>
    public class MvxWebBrowserTask : IMvxWebBrowserTask
    {
        public void ShowWebPage(string url)
        {
            MvxTrace.Trace(MvxTraceLevel.Diagnostic, "Web page requested: {0}", url);
        }
    }
}

namespace Cirrious.MvvmCross.Plugins.Visibility
{
    using Cirrious.MvvmCross.Converters;
    using Cirrious.MvvmCross.ExtensionMethods;
    using Cirrious.MvvmCross.Interfaces.Plugins;
    using Cirrious.MvvmCross.Interfaces.ServiceProvider;

    /// <summary>Platform-neutral visibility; the Android binding maps it to the view's state.</summary>
    public enum MvxVisibility
    {
        Visible,
        Collapsed,
        Hidden
    }

    /// <summary>Visible for true, a non-zero number, a non-empty string or any other non-null
    /// value; collapsed otherwise.</summary>
    public class MvxVisibilityConverter : MvxBaseValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return IsVisible(value) ? MvxVisibility.Visible : Hidden;
        }

        protected virtual MvxVisibility Hidden
        {
            get { return MvxVisibility.Collapsed; }
        }

        protected virtual bool IsVisible(object value)
        {
            if (value == null) return false;
            if (value is bool) return (bool)value;
            if (value is string) return ((string)value).Length > 0;
            if (value is int) return (int)value != 0;
            if (value is long) return (long)value != 0;
            if (value is double) return (double)value != 0;
            return true;
        }
    }

    /// <summary>As MvxVisibilityConverter, but a hidden view keeps its space.</summary>
    public class MvxVisibilityInvisibleConverter : MvxVisibilityConverter
    {
        protected override MvxVisibility Hidden
        {
            get { return MvxVisibility.Hidden; }
        }
    }

    /// <summary>Collapsed where MvxVisibilityConverter shows, visible where it collapses.</summary>
    public class MvxInvertedVisibilityConverter : MvxVisibilityConverter
    {
        protected override bool IsVisible(object value)
        {
            return !base.IsVisible(value);
        }
    }

    public class PluginLoader
        : IMvxPluginLoader
        , IMvxServiceConsumer<IMvxPluginManager>
    {
        public static readonly PluginLoader Instance = new PluginLoader();

        public void EnsureLoaded()
        {
            this.GetService<IMvxPluginManager>().EnsureLoaded<PluginLoader>();
        }
    }
}

namespace Cirrious.MvvmCross.Plugins.Visibility.Droid
{
    using Cirrious.MvvmCross.Interfaces.Plugins;

    /// <summary>The converters are plain classes; nothing to register.</summary>
    public class Plugin : IMvxPlugin
    {
        public void Load()
        {
        }
    }
}

namespace Cirrious.MvvmCross.Plugins.Messenger
{
    using Cirrious.MvvmCross.ExtensionMethods;
    using Cirrious.MvvmCross.Interfaces.Plugins;
    using Cirrious.MvvmCross.Interfaces.ServiceProvider;

    public class PluginLoader
        : IMvxPluginLoader
        , IMvxServiceConsumer<IMvxPluginManager>
    {
        public static readonly PluginLoader Instance = new PluginLoader();

        public void EnsureLoaded()
        {
            this.GetService<IMvxPluginManager>().EnsureLoaded<PluginLoader>();
        }
    }
}

namespace Cirrious.MvvmCross.Plugins.Messenger.Droid
{
    using Cirrious.MvvmCross.Interfaces.Plugins;

    public class Plugin : IMvxPlugin
    {
        /// <summary>
        /// Registers no service. MvvmCross's Messenger plug-in provides a messenger hub, which this
        /// stub does not.
        /// </summary>
        public void Load()
        {
        }
    }
}
