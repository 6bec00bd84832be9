/*
 * Answers device queries by raising GetDeviceInfo with a fresh DeviceInfoEventArgs and returning
 * the field a subscriber filled in, AppCode or DeviceType. With no subscriber, both getters return
 * an empty string at once.
 */
namespace DrabeLix.Core.ApplicationObjects
{
    #region using

    using System;
    using Cirrious.MvvmCross.ViewModels;
    using DrabeLix.Core.Interfaces.DeviceInfo;

    #endregion

    public class DeviceInfoApplicationObject : MvxApplicationObject, IDevcieInfoService, IDevcieInfoSource
    {
        #region IDevcieInfoService implementation

        public event EventHandler<DeviceInfoEventArgs> GetDeviceInfo;

        #endregion
        public string GetAppCode()
        {
            if (GetDeviceInfo == null)
            {
                return string.Empty;
            }

            // New args are built on every call, so an answer from an earlier query never carries
            // into this one.
            var evtArgs = new DeviceInfoEventArgs();
            GetDeviceInfo?.Invoke(this, evtArgs);
            return evtArgs.AppCode;
        }

        public string GetDeviceType()
        {
            if (GetDeviceInfo == null)
            {
                return string.Empty;
            }

            var evtArgs = new DeviceInfoEventArgs();
            GetDeviceInfo?.Invoke(this, evtArgs);
            return evtArgs.DeviceType;
        }

    }
}
