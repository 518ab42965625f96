/*
 * Wraps every HTTP exchange the application has with its download and upload servers, plus the
 * background download of an update installer, in one lazily created shared instance. Each request
 * URL is built from the same format string: server address, account, URI-escaped password, then
 * one or two query fragments picking the server operation. Responses are JSON read with Json.NET
 * into model types, and the upload and processing calls also read and update local records through
 * DatabaseUtils. Failures do not propagate for the exception types each method catches: the method
 * returns null (or false), stores the exception text in ErrorMessage, and download calls also show
 * a message box.
 */
using Newtonsoft.Json;
using DradaLix.Models;
using DradaLix.db;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace DradaLix
{
    class HttpUtils
    {
        /// <summary>
        /// Created on the first read of Instance and then returned on every later read.
        /// </summary>
        private static HttpUtils instance = null;
        /// <summary>
        /// Holds the text of the most recent failure; successful calls do not reset it, so callers
        /// should read it only right after a call returned null or false.
        /// </summary>
        private string errorMessage = null;
        /// <summary>
        /// One-shot watchdog for the installer download; it is replaced on each DownloadInstaller
        /// call and disposed when a download completes.
        /// </summary>
        private Timer installerTimer = null;
        public event DownloadProgressChangedEventHandler DL_InstallerProgressChanged;
        public event AsyncCompletedEventHandler DL_InstallerCompleted;

        private readonly string DOWNLOAD_SERVER_ADDRESS = Properties.Settings.Default.DownloadServerAddress;

        private readonly string UPLOAD_SERVER_ADDRESS = Properties.Settings.Default.UploadServerAddress;

        /// <summary>
        /// Placeholders are server address, account, escaped password and operation fragment, so
        /// server "S", account "u", password "p" with LOGIN gives "Su&amp;val=p&amp;data=login";
        /// the address setting must therefore end where the account value belongs.
        /// </summary>
        private readonly string REQUEST_FORMAT_STRING = "{0}{1}&val={2}{3}";

        /************************ DOWNLOAD URI ******************************/
        private readonly Uri UPDATE_INSTALLER_URL = new Uri(Properties.Settings.Default.UpdateInstallerUrl);

        private readonly string LOGIN = "&data=login";

        private readonly string NAKUPNE_TRHY_BARANY_ZOZNAM = "&data=nakupnetrhyzoznam";

        private readonly string NAKUPNE_TRHY_CAPY_ZOZNAM = "&data=nakupnetrhycapy";

        /// <summary>
        /// This fragment and the next end with "datumtrhu=", so the market date must be appended
        /// straight after it as the {4} argument.
        /// </summary>
        private readonly string NAKUPNY_TRH_BARANY = "&data=nakupnytrhbarany&datumtrhu=";

        private readonly string NAKUPNY_TRH_CAPY = "&data=nakupnytrhcapy&datumtrhu=";

        private readonly string RODOKMEN_DB_UPDATE = "&data=rodokmenDbUpdate";

        /***************************** UPLOAD URI ***************************/

        private readonly string NAKUPNE_TRHY_UPLOAD = "&data=ntDataUpload";

        private readonly string OVCE_UPLOAD = "&data=ovceUpload";

        /// <summary>
        /// Appended after OVCE_UPLOAD to choose which kind of sheep data is sent.
        /// </summary>
        private readonly string OVCE_UPLOAD_BONITACIE = "&dataType=bonitacie";

        private readonly string OVCE_UPLOAD_PK = "&dataType=plemennaKniha";

        /************************* PERSISTENCE URI ****************************/
        
        private readonly string SPRACOVANIE = "&data=dradaLixSpracovanie";

        /*************************** STAV URI ********************************/
        private readonly string SPRACOVANIE_STAV = "&data=dradaLixSpracovanieStav";

        /// <summary>
        /// Set as ErrorMessage when the server answers with text instead of animal data.
        /// </summary>
        private readonly string NENAJDENE_ZVIERATA_NA_TRH = "Nenašli sa žiadne zvieratá prihlásené na zvolený nákupný trh.";

        private readonly string INVALID_LOGIN = "Nesprávne používateľské meno alebo heslo!";

        private readonly string MSGBOX_DOWNLOAD_TITLE = "Stiahnutie vstupných dát";

        private readonly string MSGBOX_DOWNLOAD_MESSAGE = "Pri komunikácií so serverom nastala chyba.";

        private readonly string INVALID_ROLE = "Zadaný užívateľ nemá pridelenú potrebnú rolu.";

        private readonly string DB_UPDATE_TITLE = "Aktualizácia databázy";

        private readonly string DB_UPDATE_TIMED_OUT = "Server neodpovedal alebo sťahovanie súboru trvalo príliš dlho. Skúste akciu opakovať neskôr.";


        //singleton
        private HttpUtils() { }

        /// <summary>
        /// Not guarded by a lock, so two threads reading it for the first time at once could each
        /// build an instance.
        /// </summary>
        public static HttpUtils Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new HttpUtils();
                }
                return instance;
            }
        }

        /// <summary>
        /// T only selects the ram or goat list fragment; any type other than Baran falls through to
        /// the goat list. Only HttpRequestException is caught, so malformed JSON reaches the
        /// caller.
        /// </summary>
        public async Task<NakupneTrhyJson> GetNakupneTrhyAsync<T>(UserModel user)
        {
            try
            {
                HttpClient client = new HttpClient();
                // Adds "&selectall" as the {4} argument after the list fragment.
                string response = await client.GetStringAsync(string.Format(REQUEST_FORMAT_STRING + "{4}", DOWNLOAD_SERVER_ADDRESS, user.Account, user.UriEscapedPassword,
                                    typeof(T) == typeof(DradaLix.Animals.Baran) ? NAKUPNE_TRHY_BARANY_ZOZNAM : NAKUPNE_TRHY_CAPY_ZOZNAM, "&selectall"));
                client.Dispose();
                return JsonConvert.DeserializeObject<NakupneTrhyJson>(response);
            }
            catch (HttpRequestException ex)
            {
                ErrorMessage = ex.Message;
                MessageBox.Show(MSGBOX_DOWNLOAD_MESSAGE, MSGBOX_DOWNLOAD_TITLE, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            return null;
        }

        /// <summary>
        /// Returns the animals registered for one purchase market, with null meaning either a
        /// request failure or a market without animals; ErrorMessage tells them apart.
        /// </summary>
        public async Task<NakupnyTrhWrapper> GetBaranyCapyAsync<T>(UserModel user, NakupnyTrh trh)
        {
            try
            {
                HttpClient client = new HttpClient();
                // The date is formatted as four-digit year, month and day separated by hyphens and
                // fills the open "datumtrhu=" parameter.
                string response = await client.GetStringAsync(string.Format(REQUEST_FORMAT_STRING + "{4}", DOWNLOAD_SERVER_ADDRESS, user.Account, user.UriEscapedPassword,
                                    typeof(T) == typeof(DradaLix.Animals.Baran) ? NAKUPNY_TRH_BARANY : NAKUPNY_TRH_CAPY, trh.DatumTrhu.ToString("yyyy-MM-dd")));
                client.Dispose();
                // The server reports an empty market as plain text rather than JSON, so this
                // substring check must run before deserializing, which would otherwise throw.
                if (response.Contains("Nenašli sa žiadne"))
                {
                    ErrorMessage = NENAJDENE_ZVIERATA_NA_TRH;
                    return null;
                }
                // ISO date handling makes date strings in the payload parse into DateTime values.
                return JsonConvert.DeserializeObject<NakupnyTrhWrapper>(response, new JsonSerializerSettings
                {
                    DateFormatHandling = DateFormatHandling.IsoDateFormat,
                    DateParseHandling = DateParseHandling.DateTime
                });
            }
            catch (HttpRequestException ex)
            {
                ErrorMessage = ex.Message;
                MessageBox.Show(MSGBOX_DOWNLOAD_MESSAGE, MSGBOX_DOWNLOAD_TITLE, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            return null;
        }

        /// <summary>
        /// Three-way result: true when the login succeeds (and, with checkRole, the user has the
        /// ZCHOK role), false when the server rejects it or the role is missing, with the reason in
        /// ErrorMessage, and null when any exception occurs.
        /// </summary>
        public async Task<bool?> CheckCredentialsAsync(bool checkRole, UserModel user)
        {
            try
            {
                HttpClient client = new HttpClient();
                string response = await client.GetStringAsync(string.Format(REQUEST_FORMAT_STRING, DOWNLOAD_SERVER_ADDRESS, user.Account, user.UriEscapedPassword, LOGIN));
                client.Dispose();
                LoginResponseModel info = JsonConvert.DeserializeObject<LoginResponseModel>(response);
                // The role check runs only after the login succeeded, comparing roles with
                // RoleModelEqualityComparer instead of reference equality.
                if (!info.Message.Success)
                {
                    ErrorMessage = info.Message.Text;
                    return false;
                }
                else if (checkRole && !info.Roles.Contains<RoleModel>(RoleModel.ZCHOK, new RoleModelEqualityComparer()))
                {
                    ErrorMessage = INVALID_ROLE;
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                MessageBox.Show(MSGBOX_DOWNLOAD_MESSAGE, MSGBOX_DOWNLOAD_TITLE, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            return null;
        }

        /// <summary>
        /// Returns the raw response so the caller decides how to read the update body; null means a
        /// timeout or null argument, and other exceptions reach the caller.
        /// </summary>
        public async Task<HttpResponseMessage> GetDbUpdateAsync(UserModel user)
        {
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    // Two minutes thirty seconds; when it elapses HttpClient throws
                    // TaskCanceledException, which maps to the timed-out message below.
                    client.Timeout = new TimeSpan(0, 2, 30);
                    // GetAsync buffers the whole body by default before completing, so the timeout
                    // covers the full download and the body stays readable after the client is
                    // disposed.
                    return await client.GetAsync(string.Format(REQUEST_FORMAT_STRING, DOWNLOAD_SERVER_ADDRESS, user.Account, user.UriEscapedPassword, RODOKMEN_DB_UPDATE));
                }
            }
            catch (ArgumentNullException ex)
            {
                Log.Exception(ex);
                ErrorMessage = ex.Message;
                MessageBox.Show(MSGBOX_DOWNLOAD_MESSAGE, DB_UPDATE_TITLE, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            catch (TaskCanceledException ex)
            {
                Log.Exception(ex);
                ErrorMessage = ex.Message;
                MessageBox.Show(DB_UPDATE_TIMED_OUT, DB_UPDATE_TITLE, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            return null;
        }

        /// <summary>
        /// Sends the IDs of this user's processes not yet marked locally as a JSON array and
        /// returns the server's reply; it changes no local data itself.
        /// </summary>
        public async Task<AlviriaResponseModel> ProcessData(UserModel user)
        {

            try
            {
                using (HttpClient client = new HttpClient() { Timeout = new TimeSpan(0, 1, 0) })
                {
                    // The list is read from the local database before the request, so an empty
                    // result still posts "[]".
                    string processIDData = JsonConvert.SerializeObject(DatabaseUtils.Instance.SelectUnmarkedProcessesForUser(user.Account).Select(x => x.ID));
                    using (StringContent content = new StringContent(processIDData))
                    {
                        using (HttpResponseMessage response = await client.PostAsync(string.Format(REQUEST_FORMAT_STRING, UPLOAD_SERVER_ADDRESS, user.Account, user.UriEscapedPassword, SPRACOVANIE), content))
                        {
                            return JsonConvert.DeserializeObject<AlviriaResponseModel>(await response.Content.ReadAsStringAsync());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                ErrorMessage = ex.Message;
            }
            return null;
        }

        /// <summary>
        /// Sends every locally marked process ID, for all users, to the status operation.
        /// </summary>
        public async Task<AlviriaResponseModel> CheckProcessesState(UserModel user)
        {
            try
            {
                using (HttpClient client = new HttpClient() { Timeout = new TimeSpan(0, 1, 0) })
                {
                    string processIDData = JsonConvert.SerializeObject(DatabaseUtils.Instance.SelectAllMarkedProcesses().Select(x => x.ID));
                    using (StringContent content = new StringContent(processIDData))
                    {
                        using (HttpResponseMessage response = await client.PostAsync(string.Format(REQUEST_FORMAT_STRING, UPLOAD_SERVER_ADDRESS, user.Account, user.UriEscapedPassword, SPRACOVANIE_STAV), content))
                        {
                            AlviriaResponseModel responseJson = JsonConvert.DeserializeObject<AlviriaResponseModel>(await response.Content.ReadAsStringAsync());
                            // The reply is returned whether or not it succeeded; only a successful
                            // reply with data changes the local database.
                            if (responseJson.Message.Success && responseJson.Data != null)
                            {
                                // Data is expected to be a JSON list of integers, and the sheep
                                // assigned to those processes are deleted locally.
                                DatabaseUtils.Instance.DeleteOvceAssignedToProcess(JsonConvert.DeserializeObject<List<int>>(responseJson.Data.ToString()));
                            }
                            return responseJson;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                ErrorMessage = ex.Message;
            }
            return null;
        }

        /// <summary>
        /// Builds one upload payload from local data, posts it, and on success records locally what
        /// was sent and the server's new processing entry.
        /// </summary>
        public async Task<AlviriaResponseModel> SendData(UserModel user, ProcessDataType dataType)
        {
            try
            {
                using (HttpClient client = new HttpClient() { Timeout = new TimeSpan(0, 1, 0) })
                {
                    string typeDataRequestString = null;
                    string dataJSON = null;
                    UploadModel uploadData;
                    // A purchase market upload carries only the login and the optional POP list;
                    // the other data types carry adult and young sheep.
                    if (dataType == ProcessDataType.NAKUPNY_TRH)
                    {
                        typeDataRequestString = NAKUPNE_TRHY_UPLOAD;
                        uploadData = new NakupnyTrhUploadModel { Login = user.Account };
                    }
                    else if (dataType != null)
                    {
                        // PLEMENNA_KNIHA gives "&data=ovceUpload&dataType=plemennaKniha"; any
                        // other non-null type gives the bonitacie variant, and the same flag
                        // filters which sheep the database returns.
                        bool plemenna_kniha = dataType == ProcessDataType.PLEMENNA_KNIHA;
                        typeDataRequestString = OVCE_UPLOAD;
                        typeDataRequestString += plemenna_kniha ? OVCE_UPLOAD_PK : OVCE_UPLOAD_BONITACIE;
                        uploadData = new OvceUploadModel { Login = user.Account };
                        (uploadData as OvceUploadModel).DospeleOvce = DatabaseUtils.Instance.GetDospeleOvceForUpload(plemenna_kniha).ToList();
                        (uploadData as OvceUploadModel).MladeOvce = DatabaseUtils.Instance.GetMladeOvceForUpload(plemenna_kniha).ToList();
                    }
                    else
                    {
                        // Caught by the handler below, so a null dataType ends as a null return
                        // with this text in ErrorMessage.
                        throw new ArgumentException("Nespravny typ dat");
                    }
                    // POP records go out only while the MainWindow flag is set; otherwise the
                    // property is null and, with NullValueHandling.Include, is still written as
                    // null.
                    uploadData.VytlacenePOP = MainWindow.isFensaliaLogged ? DatabaseUtils.Instance.GetVytlacenePOP().ToList() : null;
                    dataJSON = JsonConvert.SerializeObject(uploadData,
                        Formatting.Indented, new JsonSerializerSettings
                        {
                            NullValueHandling = NullValueHandling.Include,
                            ReferenceLoopHandling = ReferenceLoopHandling.Ignore
                        });

                    using (StringContent content = new StringContent(dataJSON))
                    {
                        HttpResponseMessage resMessage = await client.PostAsync(string.Format(REQUEST_FORMAT_STRING, UPLOAD_SERVER_ADDRESS, user.Account, user.UriEscapedPassword, typeDataRequestString), content);
                        AlviriaResponseModel response;

                        //CULTURE: win-1250
                        Encoding encoding = Encoding.GetEncoding(1250);
                        // The body is read as bytes and decoded explicitly so the reply's
                        // characters are read as Windows-1250 rather than by HttpClient's charset
                        // detection.
                        byte[] responseBytes = await resMessage.Content.ReadAsByteArrayAsync();
                        resMessage.Dispose();
                        string jsonResponse = encoding.GetString(responseBytes);
                        response = JsonConvert.DeserializeObject<AlviriaResponseModel>(jsonResponse);
                        if (response.Message.Success)
                        {
                            if (dataType == ProcessDataType.NAKUPNY_TRH)
                            {
                                // The POP IDs fall back to an empty list when none were sent, and
                                // no sheep numbers are marked for a market upload.
                                DatabaseUtils.Instance.MarkAsSent(uploadData.VytlacenePOP?.Select(x => x.ID) ?? new List<long>(), Enumerable.Empty<string>());
                                DatabaseUtils.Instance.AddNakupnyTrhSpracovanie(JsonConvert.DeserializeObject<DataProcessModel>(response.Data.ToString()));
                            }
                            else
                            {
                                // Union merges the adult and young unique numbers and drops
                                // duplicates, so each sheep is marked once.
                                DatabaseUtils.Instance.MarkAsSent(uploadData.VytlacenePOP?.Select(x => x.ID) ?? new List<long>(),
                                    (uploadData as OvceUploadModel).DospeleOvce.Select(x => x.Ovca.JedinecneCislo)
                                        .Union((uploadData as OvceUploadModel).MladeOvce.Select(x => x.JedinecneCislo)));
                                // Links the uploaded sheep to the process the server returned in
                                // Data, which the status check later uses to delete them.
                                DatabaseUtils.Instance.AssignOvceToProcess(uploadData as OvceUploadModel, JsonConvert.DeserializeObject<DataProcessModel>(response.Data.ToString()));
                            }
                        }
                        return response;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                ErrorMessage = ex.Message;
            }
            return null;
        }

        /// <summary>
        /// Starts the download and returns at once; progress and completion reach callers only
        /// through the two public events.
        /// </summary>
        public void DownloadInstaller()
        {
            using (var wc = new WebClient())
            {
                // A fixed file name in the temp folder, so each download overwrites the previous
                // one; the path is also passed as the user token.
                string tempFile = System.IO.Path.GetTempPath() + @"DradaLixInstaller.msi";

                wc.DownloadFileCompleted += DownloadInstallerCompleted;
                wc.DownloadProgressChanged += DownloadInstallerProgressChanged;

                // Fires once after 30 seconds (period Timeout.Infinite), capping the whole
                // download at that time.
                installerTimer = new Timer(CancelDownload, wc, 30000, Timeout.Infinite);

                wc.DownloadFileAsync(UPDATE_INSTALLER_URL, tempFile, tempFile);
            }
        }

        /// <summary>
        /// Cancelling makes WebClient raise its completed event with Cancelled set, so listeners
        /// see a timeout as a cancelled download.
        /// </summary>
        private void CancelDownload(object state)
        {
            WebClient client = (WebClient)state;
            if(client.IsBusy)
            {
                client.CancelAsync();
            }
        }

        /// <summary>
        /// Disposing the timer first stops a late cancel; the event is forwarded with this instance
        /// as sender, so a subscriber must be attached before DownloadInstaller is called.
        /// </summary>
        private void DownloadInstallerCompleted(object sender, AsyncCompletedEventArgs e)
        {
            installerTimer?.Dispose();
            DL_InstallerCompleted.Invoke(this, e);
        }

        private void DownloadInstallerProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            DL_InstallerProgressChanged.Invoke(this, e);
        }

        /// <summary>
        /// Only this class can set it, each failing method overwriting the previous text.
        /// </summary>
        public string ErrorMessage { get => errorMessage; private set => errorMessage = value; }
    }
}
