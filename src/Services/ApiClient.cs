using System;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using LanraTec.Models.Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LanraTec.Services
{
    /// <summary>
    /// Calls one method of the LanraTec API: POST {ApiUrl}/{area}/{method} with the parameters as
    /// a JSON object and the practice token in a header. A failure is raised with the server's own
    /// message, so the callers' retries and message matching see what the server said.
    /// </summary>
    public abstract class ApiClient
    {
        static readonly HttpClient _http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        readonly string _area;
        DesktopSettings _settings;

        protected ApiClient(string area, DesktopSettings settings)
        {
            _area = area;
            _settings = settings;
        }

        /// <summary>
        /// Later calls go to the new address with the new token.
        /// </summary>
        public void UpdateSettings(DesktopSettings settings)
        {
            _settings = settings;
        }

        protected T Post<T>(object parameters = null, [CallerMemberName] string method = null)
        {
            // ConfigureAwait(false) inside PostAsync keeps this wait from deadlocking the UI thread.
            return PostAsync<T>(parameters, method).GetAwaiter().GetResult();
        }

        protected void Post(object parameters = null, [CallerMemberName] string method = null)
        {
            Post<object>(parameters, method);
        }

        protected async Task<T> PostAsync<T>(object parameters, string method)
        {
            var settings = _settings;
            var request = new HttpRequestMessage(HttpMethod.Post, $"{settings.ApiUrl.TrimEnd('/')}/{_area}/{method}")
            {
                Content = new StringContent(JsonConvert.SerializeObject(parameters ?? new object()), Encoding.UTF8, "application/json")
            };
            request.Headers.Add("PracticeToken", settings.PracticeToken ?? string.Empty);

            using (var response = await _http.SendAsync(request).ConfigureAwait(false))
            {
                var body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (!response.IsSuccessStatusCode)
                {
                    throw new ApplicationException(ErrorMessage(body) ?? $"{method} failed: {(int)response.StatusCode} {response.ReasonPhrase}");
                }
                return string.IsNullOrEmpty(body) ? default(T) : JsonConvert.DeserializeObject<T>(body);
            }
        }

        static string ErrorMessage(string body)
        {
            try
            {
                return (string)JObject.Parse(body)["Message"];
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }
}
