using System;
using System.ComponentModel;
using System.Linq;
using LanraTec.Common.Status;
using LanraTec.Services;

namespace LanraTec.Forms
{
    /// <summary>
    /// Checks that the settings reach a working service, practice, practitioner and database,
    /// one status line per check. Each check catches its own failure, so one fault does not hide
    /// the others.
    /// </summary>
    public class SettingsVerifier
    {
        readonly LanraTecServices _services;

        public SettingsVerifier(LanraTecServices services)
        {
            _services = services;
        }

        /// <summary>
        /// Raised on the thread that runs Verify.
        /// </summary>
        public event EventHandler<StatusChangedEventArgs> StatusChanged;

        public void Verify()
        {
            var settings = _services.DesktopSettings;
            var practitioner = _services.PractitionerSettings;
            // The service the program itself uses, so what is checked is what runs.
            var service = _services.Desktop.Value;

            Check("API", () => $"OK, {settings.ApiUrl} answered {service.GetPing()}");
            Check("Practice", () =>
            {
                if (string.IsNullOrEmpty(settings.PracticeToken))
                {
                    throw new WarningException("the practice token is not set");
                }
                var status = service.GetPracticeStatus();
                if (status.Stopped)
                {
                    throw new WarningException($"{settings.PracticeID} {settings.PracticeName} is stopped");
                }
                return $"OK, {settings.PracticeID} {settings.PracticeName}, last extraction {status.LastRun:g}{(status.Test ? ", test practice" : string.Empty)}";
            });
            Check("Practitioner", () =>
            {
                if (practitioner.PractitionerId <= 0)
                {
                    throw new WarningException("no practitioner is chosen");
                }
                var found = service.GetPractitioners().FirstOrDefault(item => item.Id == practitioner.PractitionerId);
                if (found == null)
                {
                    throw new ApplicationException($"{practitioner.PractitionerId} {practitioner.PractitionerName} is not one of the practice's practitioners");
                }
                return $"OK, {found.Id} {found.Name}";
            });
            Check("Database", () =>
            {
                // Only a direct connection reads the practice database; as in the sidebar's own
                // check, an API-backed install has none to verify.
                if (settings.UseApiService)
                {
                    return "skipped, UseApiService = true";
                }
                if (string.IsNullOrEmpty(settings.Connection))
                {
                    throw new WarningException("skipped, connection not configured");
                }
                return $"OK, retrieved {service.GetPractitioners().Count} practitioner records";
            });
        }

        /// <summary>
        /// Reports one check: Information when it passes, Warning for a WarningException (a
        /// setting that is missing rather than wrong), Error for any other failure.
        /// </summary>
        void Check(string name, Func<string> check)
        {
            OnStatusChanged(StatusCategory.Trace, $"Verifying {name}...");
            try
            {
                OnStatusChanged(StatusCategory.Information, $"{name}: {check()}");
            }
            catch (WarningException exception)
            {
                OnStatusChanged(StatusCategory.Warning, $"{name}: {exception.Message}");
            }
            catch (Exception exception)
            {
                OnStatusChanged(StatusCategory.Error, $"{name}: {exception.GetBaseException().Message}");
            }
        }

        void OnStatusChanged(StatusCategory category, string message)
        {
            StatusChanged?.Invoke(this, new StatusChangedEventArgs(category, message));
        }
    }
}
