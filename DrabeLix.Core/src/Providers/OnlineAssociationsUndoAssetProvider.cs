/*
 * Undoes associations for a list of asset IDs, first on the server and then, through the base
 * class, in the local store. The server call is made blocking with a ManualResetEvent. Any
 * exception from either step becomes the returned message instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DrabeLix.Client;
using DrabeLix.Common.Configuration;
using DrabeLix.Common.Converters;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets.Data;
using DrabeLix.Common.Entities.Synchronization;
using DrabeLix.Common.Entities.Synchronization.Data;
using DrabeLix.Common.Providers;
using DrabeLix.Client.Managers;

namespace DrabeLix.Core.Providers
{
    public class OnlineAssociationsUndoAssetProvider : OfflineAssociationsUndoAssetProvider
    {
        private readonly AssetsManager assetsManager = AppServiceInfo.Instance.AssetCenterClient.AssetsManager;

        public override void UndoAssociations(List<int> ids, out string message)
        {
            try
            {
                UndoAssociationsRequest request = new UndoAssociationsRequest
                {
                    AssetIds = ids
                };

                ManualResetEvent waitHandle = new ManualResetEvent(false);
                string msg = null;

                // A null response is reported as Resources.ApplicationError.
                this.assetsManager.UndoAssociations(request, r =>
                    {
                        if (r != null)
                        {
                            msg = r.Message;
                        }
                        else
                        {
                            msg = Resources.ApplicationError;
                        }
                        
                        waitHandle.Set(); 
                    });

                waitHandle.WaitOne();

                // A non-empty message from the server, or the error text for no response, ends the
                // undo here. The local undo runs only when the server returned an empty message.
                if (!string.IsNullOrEmpty(msg))
                {
                    message = msg;
                    return;
                }
                {
                    base.UndoAssociations(ids, out msg);
                    message = msg;
                }
           }
            catch(Exception ex)
            {
                // Exceptions from the server call or from the base undo both end up here as the
                // message text.
                message = ex.Message;
            }
        }
    }
}
