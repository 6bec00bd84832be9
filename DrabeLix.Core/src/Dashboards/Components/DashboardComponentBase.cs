/*
 * Generic base that pairs a typed settings object with a typed data provider and exposes both
 * through IDashboardComponent under their base types. Configure stores the dashboard info and
 * fills CurrentSettings from its Settings XML or from TSettings defaults. It then replaces the
 * provider with a new parameterless TDataProvider.
 */
namespace DrabeLix.Core.Dashboards.Components
{
    #region using

    using DrabeLix.Common.Entities.Dashboards;
    using DrabeLix.Common.Entities.Dashboards.Charts;
    using DrabeLix.Core.Dashboards.DataProviders;

    #endregion

    public abstract class DashboardComponentBase<TSettings, TDataProvider> : IDashboardComponent
        where TSettings : DashboardComponentSettings, new()
        where TDataProvider : IDataProvider, new()
    {
        #region IDashboardComponent implementation

        public IDataProvider DataProvider => CurrentDataProvider;

        public DashboardComponentSettings Settings => CurrentSettings;

        public DefaultDashboardInfo DashboardInfo { get; protected set; }

        public TDataProvider CurrentDataProvider { get; protected set; }

        public TSettings CurrentSettings { get; protected set; }



        public virtual void Configure(DefaultDashboardInfo settings)
		{
			DashboardInfo = settings;
			if (!string.IsNullOrEmpty(settings.Settings))
			{
				CurrentSettings = Common.XmlSerializerHelper.Deserialize<TSettings>(settings.Settings);
			}
			else
			{
				// The cast throws if Default() returns an object that is not a TSettings.
				CurrentSettings = (TSettings)new TSettings().Default();
			}

			CurrentDataProvider = new TDataProvider();
		}

        /// <summary>
        /// This is the runtime class name, so each subclass reports its own name rather than the
        /// base's.
        /// </summary>
        public string GetComponentID()
        {
            return GetType().Name;
        }

        #endregion
    }
}
