/*
 * Holds one read-only log row for the logs list. It copies and formats the fields of a LogEntity
 * once, when it is created, and passes a selection back to the owning LogsViewModel.
 */
using System;
using Cirrious.MvvmCross.Commands;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Managers;
using DrabeLix.Core.Interfaces;

namespace DrabeLix.Core.ViewModels
{
    public class LogItemViewModel : BaseViewModel, ILogListItem
    {
        private readonly LogsViewModel viewModel;

        public IMvxCommand SelectItemCommand
        {
            get { return new MvxRelayCommand(DoSelectItemCommand); }
        }

        public LogItemViewModel(LogsViewModel logsViewModel, LogEntity log)
        {
            LogID = log.ID;
            Level = LogTypeToString(log.Level);
            Message = log.Message;
            // Formats the UTC time with the "g" short date and time pattern of the current
            // culture, with no conversion to local time.
            EventTime = log.EventTimeUtc.ToString("g");
            Source = log.Source;
            Exception = log.Exception;
            viewModel = logsViewModel;
        }

        public int LogID { get; }

        public string Level { get; }

        public string Message { get; }

        public string EventTime { get; }

        public string Source { get; }

        public string Exception { get; }

        private void DoSelectItemCommand()
        {
            // Passes this row to the parent, which records the event and calls ShowLogDetails.
            viewModel.DoSelectItemCommand(this);
        }

        /// <summary>
        /// Level names map one-to-one except Warn, which becomes "Warning"; any value not listed
        /// gives "Unknown".
        /// </summary>
        private string LogTypeToString(DiagnosticManager.LogType logType)
        {
            switch (logType)
            {
                case DiagnosticManager.LogType.Debug:
                    return "Debug";
                case DiagnosticManager.LogType.Error:
                    return "Error";
                case DiagnosticManager.LogType.Fatal:
                    return "Fatal";
                case DiagnosticManager.LogType.Info:
                    return "Info";
                case DiagnosticManager.LogType.Warn:
                    return "Warning";
                default:
                    return "Unknown";
            }
        }
    }
}
