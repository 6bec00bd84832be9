/*
 * Drives the app's upload handler: after signing in through CoreWiringTests and loading the
 * Android File plug-in, it writes a small temporary file and uploads it as an attachment of asset
 * 1001. The upload and the later attachment listing both report through callbacks, so each sets an
 * event that the test waits on for up to 20 seconds. The uploaded name must then appear among the
 * asset's listed attachments.
 */
using System;
using System.IO;
using System.Threading;
using Cirrious.MvvmCross.Plugins.File;
using DrabeLix.Client;
using DrabeLix.Common.Entities.Attachments;
using DrabeLix.Core.Providers.Attachment;
using DrabeLix.Droid.Handlers;
using Xunit;

namespace DrabeLix.Tests
{
    /// <summary>
    /// Photographing an asset: the app's upload handler sends the picture to the asset
    /// server stand-in that CoreWiringTests starts, which then lists it among the asset's attachments.
    /// </summary>
    public class PhotoTagTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own wiring, and Dispose tears it down after the test.
        /// </summary>
        private readonly CoreWiringTests wiring = new CoreWiringTests();

        public void Dispose()
        {
            wiring.Dispose();
        }

        [Fact]
        public void APhotoOfAnAssetIsUploadedToTheServer()
        {
            CoreWiringTests.SignIn();
            new Cirrious.MvvmCross.Plugins.File.Droid.Plugin().Load();
            var photo = Path.GetTempFileName();
            // Only the attachment name front.png is checked later, not these bytes.
            File.WriteAllBytes(photo, new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var uploaded = new ManualResetEventSlim();

            new UploadAttachmentHandler(null).BeginUploadImage(new AttachmentParameters
            {
                AssetId = 1001,
                AssetGuidId = Guid.Parse("6f1c2a10-0001-4a8e-9a51-000000001001"),
                FilePath = photo,
                AttachmentName = "front.png",
                CompletedHandler = uploaded.Set
            }, ImageQuality.Original, false);

            Assert.True(uploaded.Wait(TimeSpan.FromSeconds(20)));
            CompactAssetAttachmentsResult list = null;
            var listed = new ManualResetEventSlim();
            // The result is stored before the event is set, so list is filled whenever Wait
            // returns true.
            AppServiceInfo.Instance.AssetCenterClient.AssetsManager.GetListOfAssetAttachmets(new CompactAssetAttachmentsRequest { AssetId = 1001 }, r => { list = r; listed.Set(); });
            Assert.True(listed.Wait(TimeSpan.FromSeconds(20)));
            Assert.Contains(list.Attachments, a => a.Name == "front.png");
        }
    }
}
