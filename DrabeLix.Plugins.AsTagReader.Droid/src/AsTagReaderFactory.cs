/*
 * Provides the Android tag reader factory, which reports the feature as unsupported. Every other
 * member throws NotImplementedException, so callers must check Supported first.
 */
using Cirrious.MvvmCross.Droid.Interfaces;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using System;

using CytaNo.Components.TagReader;

namespace DrabeLix.Plugins.AsTagReader.Droid
{
    public class AsTagReaderFactory : IAsTagReaderFactory, IMvxServiceConsumer<IMvxAndroidCurrentTopActivity>
    {
        /// <summary>
        /// Always false, so code that checks this before calling the members below never reaches
        /// their exceptions.
        /// </summary>
        public bool Supported => false;

        public IReaderFactory GetFactory()
        {
            throw new NotImplementedException();
        }

        public FindParameters GetDefaultFindParameters(FindParameters findParameters, IAsReaderSettings settings)
        {
            throw new NotImplementedException();
        }

        public ReadParameters GetDefaultReadParameters(bool upc, bool epc, IAsReaderSettings settings)
        {
            throw new NotImplementedException();
        }
    }
}
