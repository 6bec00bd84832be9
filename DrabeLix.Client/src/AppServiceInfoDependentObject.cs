/*
 * A base for objects that reach the shared AppServiceInfo through IAppServiceInfoProvider; the
 * service is resolved anew on each read.
 */
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;

namespace DrabeLix.Client
{
    public class AppServiceInfoDependentObject : IMvxServiceConsumer<IAppServiceInfoProvider>
    {
        public virtual AppServiceInfo AppServiceInfoInstance
        {
            get
            {
                return this.GetService<IAppServiceInfoProvider>().GetInstance();
            }
        }
    }
}
