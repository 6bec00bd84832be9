/*
 * Chooses between an online and an offline provider. Because AlwaysOffline is true, Resolve
 * returns the offline one on every call.
 */
using System;
using DrabeLix.Client;

namespace DrabeLix.Core.Providers
{
    public static class OnlineOfflineProviderReolver
    {
        private static readonly bool AlwaysOffline = true;

        public static TProvider Resolve<TProvider>(
            Func<bool> onlineProviderPredicate, 
            TProvider online, 
            TProvider offline)
        {
            if (AlwaysOffline)
            {
                return offline;
            }

            // If the flag is cleared, a null predicate or a false result still selects the offline
            // provider.
            if (onlineProviderPredicate == null || !onlineProviderPredicate())
            {
                return offline;
            }
            
            return online;
        }
    }
}
