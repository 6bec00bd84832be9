/*
 * Holds the list of image attachments for one asset on an attachment screen. The list is seeded
 * from the navigation bag, which the base class resolves before this constructor body runs. The
 * bag supplies the asset identity, names and flags. When the bag carries a path, that path becomes
 * the first attachment and the current one. The current attachment drives the CanAttachImage and
 * CanDeleteImage flags, and UploadCompleted passes completion back through the bag's callback.
 */
using System;
using System.Collections.Generic;

using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using Cirrious.MvvmCross.Interfaces.ViewModels;
using Cirrious.MvvmCross.Commands;
using DrabeLix.Common.Configuration.DataAccess;
using DrabeLix.Common.Entities.Attachments;
using DrabeLix.Common.Entities.Enums;
using DrabeLix.Common.Extensions;
using DrabeLix.Common.Managers;
using DrabeLix.Plugins.Camera;

namespace DrabeLix.Core.ViewModels
{
    public class AttachmentsViewModel : BaseBagViewModel<AttachmentsViewModel.ViewModelBag>, IMvxServiceConsumer<ICameraController>
    {
        private readonly AssociatedAttachmentManager associatedAttachmentManager = new AssociatedAttachmentManager();
        private List<Attachment> attachments;
        private Attachment currentAttachment;

        public const string CanAttachImagePropertyName = "CanAttachImage";
        public const string CanDeleteImagePropertyName = "CanDeleteImage";

        public AttachmentsViewModel()
        {
            this.attachments = new List<Attachment>();

            // Bag is null when no bag was found; each read below guards for that and falls back to
            // defaults such as null, false or Guid.Empty.
            if (this.Bag != null)
            {
                this.CurrentAssetId = Bag.AssetId;
            }
            AssetName = Bag?.AssetName;
            AttachmentName = Bag?.AttachmentName;
            ImageFromGalery = Bag?.ImageFromGalery ?? false;
            AssetGuidId = Bag?.AssetGuidId ?? Guid.Empty;
            IsNew = Bag?.IsNew ?? false;

            if (!string.IsNullOrEmpty(Bag?.Path))
            {
                // The list was just created empty, so the first picture gets Id 0, which passes
                // the Id > -1 test in CanAttachImage.
                var id = this.attachments.Count;
                this.AddPicture(new Attachment
                {
                    Id = id,
                    Image = Bag?.Path
                });
            }
        }

        public bool ImageFromGalery { get; set; }

        public bool CanAttachImage
        {
            // True only with at least one attachment, a current attachment, and a current Id of
            // zero or more; a current attachment with Id -1 counts as not attachable.
            get { return this.Attachments.Count > 0 && CurrentAttachment != null && CurrentAttachment.Id > -1; }
        }

        public bool CanDeleteImage
        {
            // Always false, whatever the current attachment is.
            get { return false; }
        }

        public List<Attachment> Attachments
        {
            get { return this.attachments; }

            set
            {
                this.attachments = value;
                this.RaisePropertyChanged("Attachments");
            }
        }


        public Attachment CurrentAttachment
        {
            get { return this.currentAttachment; }

            set
            {
                // Both capability flags depend on the current attachment, so their names are
                // raised with it.
                this.currentAttachment = value;
                this.RaisePropertyChanged("CurrentAttachment");
                this.RaisePropertyChanged(AttachmentsViewModel.CanAttachImagePropertyName);
                this.RaisePropertyChanged(AttachmentsViewModel.CanDeleteImagePropertyName);
            }
        }

        public int CurrentImageIndex
        {
            get
            {
                if (null != this.CurrentAttachment)
                {
                    // Position found through the list's equality check; -1 when there is no
                    // current attachment or it is not in the list.
                    return this.Attachments.IndexOf(this.CurrentAttachment);
                }
                else
                {
                    return -1;
                }
            }
        }

        public int CurrentAssetId { get; set; }

        public string AssetName { get; set; }

        public string AttachmentName { get; set; }

        public Action UploadImageComplette { get; set; }

        public Guid AssetGuidId { get; set; }

        public bool IsNew { get; set; }

        public void AddPicture(Attachment attachment)
        {
            // Adding an attachment already in the list does nothing and leaves the current
            // attachment unchanged; a new one is appended and becomes current.
            if (!this.Attachments.Contains(attachment))
            {
                this.Attachments.Add(attachment);
                this.CurrentAttachment = attachment;
            }
        }

        public void UploadCompleted()
        {
            // Does nothing when there is no bag or no callback.
            this.Bag?.UploadCompletedAction?.Invoke();
        }

        /// <summary>
        /// Navigation parameters read once in the constructor; a non-empty Path becomes the initial
        /// attachment image.
        /// </summary>
        public class ViewModelBag : IViewModelBag
        {
            public int AssetId { get; set; }

            public Guid AssetGuidId { get; set; }

            public string Path { get; set; }
            public string AssetName { get; set; }
            public bool IsNew { get; set; }
            public string AttachmentName { get; set; }
            public Action UploadCompletedAction { get; set; }
            public bool ImageFromGalery { get; set; }
        }
    }
}
