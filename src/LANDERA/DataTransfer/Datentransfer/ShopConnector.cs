using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using LANDERA.DataTransfer.Konfiguration;
using Newtonsoft.Json;

namespace LANDERA.DataTransfer.Datentransfer
{
    /// <summary>
    /// Wrapperklasse zur Serialisierung der vom Shop
    /// zurückgegebenen JSON Responses.
    /// 
    /// Sieht aus wie folgt:
    /// { success = [true|false] , message = ... , debugLog = String}
    /// </summary>
    public class ShopResponse
    {
        /// <summary>
        /// Der Erfolgsparameter des Response
        /// </summary>
        [JsonProperty(PropertyName = "success")]
        public bool Success;

        /// <summary>
        /// Die Meldung des Response.
        /// </summary>
        [JsonProperty(PropertyName = "message")]
        public object Message;

        
        /// <summary>
        /// Message is typed object, so any JSON value the shop puts under "message" deserializes
        /// without error.
        /// </summary>
        [JsonProperty(PropertyName = "debugLog")]
        public string Debug;
    }

    /// <summary>
    /// Der ShopConnector verbindet sich mittels HTTP-Requests mit dem Shop und überträgt
    /// gescannte Waren in den Warenkorb des Retailers
    /// </summary>
    public class ShopConnector : IDisposable
    {
        /// <summary>
        /// Loggingoption für das Debugging
        /// </summary>
        public static bool LoggingEnabled = false;
        
        /// <summary>
        /// Die URL des Shops, an den POST-Abfragen gesendet werden
        /// </summary>
        private Uri Uri;

        /// <summary>
        /// Die auszutauschenden Daten
        /// </summary>
        private TransferData Data;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="url">Die URL des zu verbindenden Shops</param>
        /// <param name="data">Die Daten</param>
        public ShopConnector(Uri url, TransferData data)
        {
            Uri = url;
            Data = data;
        }

        /// <summary>
        /// Sendet die angegebenen Daten via POST Request and die angegebene URL.
        /// 
        /// POST =1; HTTP Payload = data = { gescannte Daten + LoginInformation}
        /// 
        /// Encoding der POST Daten ist UTF-8 application/x-www-form-urlencoded und muss in urlencode encoded werden
        /// </summary>
        /// <param name="secondTry">Gibt an, ob dieser HTTP Request der erste Aufruf ist</param>
        /// <returns>Die entsprechende Antwort des Shops</returns>
        public ShopResponse Send(bool secondTry)
        {
            // This is a process-wide setting. Without it, the POST would send an "Expect:
            // 100-continue" header and wait before sending the body.
            ServicePointManager.Expect100Continue = false;

            // Die Anmeldung nie unverschlüsselt über das Netz schicken: http nur zum eigenen Rechner,
            // sonst gleich https statt erst nach der Weiterleitung des Shops
            if (this.Uri.Scheme == Uri.UriSchemeHttp && !this.Uri.IsLoopback)
            {
                // Port -1 drops an explicit port, so https uses its default port instead of
                // inheriting, for example, port 80.
                this.Uri = new UriBuilder(this.Uri) { Scheme = Uri.UriSchemeHttps, Port = -1 }.Uri;
            }

            // The endpoint path is appended to the string form of the base URI, not combined as a
            // relative URI.
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(this.Uri + "/hotRestApi/barcodes/updateCart");
            req.Method = "POST";
            HttpWebResponse resp = null;

            // The whole TransferData, including login email and password, goes into the single
            // form field "data". URL-encoding keeps '&', '=' and '+' inside the JSON from
            // splitting or altering form fields.
            string argument = "data=" + HttpUtility.UrlEncode(JsonConvert.SerializeObject(Data));

            req.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
            // ContentLength must equal the number of bytes written below, so it is computed from
            // the same string with the same encoding.
            req.ContentLength = Encoding.UTF8.GetByteCount(argument);
            // 300000 ms is five minutes, both for getting the response and for each read or write
            // on the streams.
            req.Timeout = 300000;
            req.ReadWriteTimeout = 300000;
            // Redirects are not followed automatically, so a 301 reaches the check below and the
            // POST is re-sent with its body.
            req.AllowAutoRedirect = false;

            //HTTP POST zusammenbauen
            Stream postStream = req.GetRequestStream();
            // The body must be fully written and the request stream closed before GetResponse is
            // called.
            byte[] postdata = Encoding.UTF8.GetBytes(argument);
            postStream.Write(postdata, 0, postdata.Length);
            postStream.Flush();
            postStream.Close();

            ShopResponse shopResponse = null;

            try
            {
                // Error status codes surface as WebException. Because redirects are off, a 3xx
                // arrives here as a normal response.
                resp = (HttpWebResponse)req.GetResponse();
                //Shop liefert eine Movedpermanent-Response wenn http statt https benutzt wird, für diesen Fall die Domain merken und per https neuinitialisieren!
                if(resp.StatusCode == HttpStatusCode.MovedPermanently && !secondTry)
                {
                    // Location must hold an absolute URI. A missing or relative value throws here,
                    // and that exception is not caught by the WebException handler.
                    Uri newurl = new Uri(resp.Headers["Location"]);

                    // Only scheme and host are kept. A port, path or query in Location is dropped.
                    this.Uri = new Uri(newurl.Scheme + "://" + newurl.Host);

                    // The first response is closed before the retry so its connection is released.
                    resp.Close();

                    // secondTry limits this to one redirect. A second 301 is parsed and then
                    // rejected by the status check below.
                    return this.Send(true);
                }
                else
                {
                    shopResponse = this.ReceiveResponse(resp);
                }
            }
            catch (WebException e)
            {
                if (e.Response != null)
                {
                    try
                    {
                        // The error body is read so that it reaches Log.txt when logging is on.
                        // The original WebException is rethrown either way.
                        shopResponse = this.ReceiveResponse(e.Response);
                    }
                    catch (JsonException)
                    {
                        //Fehlerseite ohne JSON (z.B. HTML): gemeldet wird die WebException
                    }
                }
                // A bare throw keeps the original stack trace and the response for the caller.
                throw;
            }

            //if the status code of the http response indicates an error, close the inputstream and throw an webexception (for example 500 internal server error).
            if (resp != null && resp.StatusCode != HttpStatusCode.OK)
            {
                resp.Close();
                // Any status other than 200 throws, including a second 301. The message is the
                // enum name, for example "MovedPermanently".
                throw new WebException(resp.StatusCode.ToString());
            }

            // This can be null when the body is empty or the JSON literal null.
            return shopResponse;
        }

        /// <summary>
        /// Liest einen Http-Response ein, deserialisiert das enthaltene JSON-Objekt in ShopResponse
        /// </summary>
        /// <param name="response">Die einzulesende HTTP-Response</param>
        /// <returns>Den beinhaltenden ShopResponse</returns>
        private ShopResponse ReceiveResponse(WebResponse response)
        {
            // Disposing the reader also closes the response stream.
            using (StreamReader sr = new StreamReader(response.GetResponseStream()))
            {
                string result = sr.ReadToEnd();
                sr.Close();

                if (LoggingEnabled)
                {
                    // Log.txt is resolved against the current working directory. The file is
                    // opened in append mode, and each response adds one block.
                    using (var w = new StreamWriter(@".\Log.txt", true, Encoding.UTF8))
                    {
                        w.WriteLine(Environment.NewLine + DateTime.Now.ToString());
                        w.WriteLine("-------------------------------------------------------------");
                        // Headers are written first, then the raw body, between separator lines.
                        foreach (string key in response.Headers)
                        {
                            w.WriteLine(key + " = " + response.Headers[key]);
                        }

                        w.WriteLine("");
                        w.WriteLine(result);

                        w.WriteLine("-------------------------------------------------------------");
                        w.Close();
                    }
                }

                // Unknown JSON properties are ignored. Malformed JSON throws a JsonException,
                // which the error path in Send relies on.
                return JsonConvert.DeserializeObject<ShopResponse>(result);
            }
        }

        #region Dispose
        /// <summary>
        /// Gibt alle verknüpften Resourcen wieder frei, für using-Deklarationen
        /// </summary>
        public void Dispose()
        {
            // Only references are dropped and there are no unmanaged resources. Send after Dispose
            // fails because Uri is null.
            this.Uri = null;
            this.Data = null;
        }
        #endregion
    }

    /// <summary>
    /// Nachricht für die Kommunikation mir dem Shop
    /// </summary>
    public class TransferData
    {

        /// <summary>
        /// Login Information
        /// </summary>
        [JsonProperty(PropertyName = "login")]
        public Login login;

        /// <summary>
        /// Kundenspezifische Informationen
        /// </summary>
        [JsonProperty(PropertyName = "customer-info")]
        public CustomerInfo customer_info;

        /// <summary>
        /// Die Liste der Artikelscannings, die als Bestellung gewertet werden
        /// </summary>
        [JsonProperty(PropertyName = "barcodes-orders")]
        public System.Collections.Generic.List<string> barcodes_orders;

        /// <summary>
        /// Die Liste der Artikelscannings, die als Rückgabe gewertet werden
        /// </summary>
        [JsonProperty(PropertyName = "barcodes-returns")]
        public System.Collections.Generic.List<string> barcodes_returns;

        /// <summary>
        /// Entfernt einen Barcode zuverlässig, ohne die key/value-Paare zu
        /// stören
        /// </summary>
        /// <param name="barcode">Der zu lösende Barcode</param>
        public void removeBarcode(string barcode)
        {
            // The prefix test ignores case, but removal uses exact, case-sensitive equality. Every
            // copy is removed, so a code repeated by a quantity disappears completely. Codes with
            // other prefixes are left untouched.
            if (barcode.StartsWith("+J014", true, System.Globalization.CultureInfo.InvariantCulture))
            {
                this.barcodes_orders.RemoveAll(item => item.Equals(barcode));
            }
            else if (barcode.StartsWith("+R014", true, System.Globalization.CultureInfo.InvariantCulture))
            {
                this.barcodes_returns.RemoveAll(item => item.Equals(barcode));
            }
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="email">Der Benutzername</param>
        /// <param name="password">Das Passwort</param>
        /// <param name="custNo">Die Debitorennummer</param>
        /// <param name="signature">Die Signatur des scannenden Mitarbeiters</param>
        /// <param name="barcodes">Die eingelesenen rohen Barcodes. Für Bestellungen:
        /// +J014|YYYYYYYYYYYY|YYYYYYYYYYYY|YYYYYYYYYYYY|YYYYYYYYYYYY|...|+J014|YYYYYYYYYYYY
        /// Für Rücksendungen:
        /// +R014|YYYYYYYYYYYY|YYYYYYYYYYYY|YYYYYYYYYYYY|YYYYYYYYYYYY|...|+R014|YYYYYYYYYYYY
        /// </param>
        public TransferData(string email, string password, string custNo, string signature, string barcodes)
        {
            // Items are read left to right. "AK" sets the customer number, and "ZE" collects a
            // quantity for the code scanned before it. For example, "123|ZE3|456" gives orders
            // +J014123 three times and +J014456 once.
            login = new Login(email, password);

            string debitorNumber = custNo;
            string[] barcodeDatArray = barcodes.Split(new char[] { '|' });

            string amount = "";
            var currentCode = "";

            barcodes_orders = new System.Collections.Generic.List<string>();
            barcodes_returns = new System.Collections.Generic.List<string>();

            for (int i = 0; i < barcodeDatArray.Length; i++)
            {
                var currentItem = barcodeDatArray[i];
                
                //falls Artikelnummer ohne +J014 gelesen wurde -> ergänzen!
                long dummy;
                // Only items that parse as a 64-bit integer get the order prefix. Longer digit
                // strings stay unprefixed and match none of the branches below.
                if (long.TryParse(currentItem, out dummy))
                {
                    currentItem = "+J014" + currentItem;
                }

                //Informationen
                if (currentItem.StartsWith("AK", true, System.Globalization.CultureInfo.InvariantCulture))
                {
                    // When several AK items appear, the last one wins, and any AK item overrides
                    // custNo.
                    debitorNumber = currentItem.Substring(2);
                }
                else if (currentItem.StartsWith("ZE", true, System.Globalization.CultureInfo.InvariantCulture))
                {
                    // Quantity digits concatenate: "ZE1" followed by "ZE2" gives "12".
                    amount = amount + currentItem.Substring(2);
                }
                else
                {
                    //Bestellung
                    if (currentItem.StartsWith("+J014", true, System.Globalization.CultureInfo.InvariantCulture))
                    {
                        if (!string.IsNullOrEmpty(amount))
                        {
                            int count = 0;
                            if (int.TryParse(amount, out count))
                            {
                                // The loop starts at 1 because the previous code was already added
                                // once when it was scanned. A quantity of 0 or 1 adds no copies.
                                for (int a = 1; a < count; a++)
                                {
                                    // A quantity read before any code is discarded, and the amount
                                    // is still reset below.
                                    if (currentCode == "")
                                    {
                                        break;
                                    }
                                    if (currentCode.StartsWith("+J014", true, System.Globalization.CultureInfo.InvariantCulture))
                                    {
                                        this.barcodes_orders.Add(currentCode);
                                    }
                                    else if (currentCode.StartsWith("+R014", true, System.Globalization.CultureInfo.InvariantCulture))
                                    {
                                        this.barcodes_returns.Add(currentCode);
                                    }
                                }
                                // The amount is reset only after a successful parse. An unparsable
                                // amount stays and is joined with later ZE digits.
                                amount = "";
                            }
                        }
                        // This code becomes the target of any quantity that follows it.
                        currentCode = currentItem;
                        this.barcodes_orders.Add(currentCode);
                    }


                    // Returns apply the pending quantity the same way as orders, then start a new
                    // current code in the returns list.
                    if (currentItem.StartsWith("+R014", true, System.Globalization.CultureInfo.InvariantCulture))
                    {
                        //Rücksendung...
                        if (!string.IsNullOrEmpty(amount))
                        {
                            int count = 0;
                            if (int.TryParse(amount, out count))
                            {
                                for (int a = 1; a < count; a++)
                                {
                                    if (currentCode == "")
                                    {
                                        break;
                                    }
                                    if (currentCode.StartsWith("+J014", true, System.Globalization.CultureInfo.InvariantCulture))
                                    {
                                        this.barcodes_orders.Add(currentCode);
                                    }
                                    else if (currentCode.StartsWith("+R014", true, System.Globalization.CultureInfo.InvariantCulture))
                                    {
                                        this.barcodes_returns.Add(currentCode);
                                    }
                                }
                                amount = "";
                            }
                        }
                        currentCode = currentItem;
                        this.barcodes_returns.Add(currentCode);
                    }
                }
            }

            //zuletzt eingelesenes Produkt noch auswerten...
            if (!string.IsNullOrEmpty(amount))
            {
                // The last scanned code has no following code to trigger its quantity, so a
                // pending amount is applied here.
                int count = 0;
                if (int.TryParse(amount, out count))
                {
                    for (int a = 1; a < count; a++)
                    {
                        if (currentCode.StartsWith("+R014", true, System.Globalization.CultureInfo.InvariantCulture))
                        {
                            this.barcodes_returns.Add(currentCode);
                        }
                        else if (currentCode.StartsWith("+J014", true, System.Globalization.CultureInfo.InvariantCulture))
                        {
                            this.barcodes_orders.Add(currentCode);
                        }
                    }
                    amount = "";
                }
            }


            // CustomerInfo is built after the loop so that an AK item anywhere in the stream takes
            // effect.
            customer_info = new CustomerInfo(debitorNumber, signature);
        }

        /// <summary>
        /// Benutzerinformationen wrapper
        /// </summary>
        public struct Login
        {
            /// <summary>
            /// Email des Users 
            /// </summary>
            [JsonProperty(PropertyName = "email")]
            public string email;

            /// <summary>
            /// Passwort des Users
            /// </summary>
            [JsonProperty(PropertyName = "password")]
            public string password;

            /// <summary>
            /// Konstruktor
            /// </summary>
            /// <param name="email">Der Usermail</param>
            /// <param name="password">Das Passwort</param>
            public Login(string email, string password)
            {
                this.email = email;
                this.password = password;
            }
        }

        /// <summary>
        /// Kunderninformationswrapper
        /// </summary>
        public struct CustomerInfo
        {
            /// <summary>
            /// Die Debitorennummer
            /// </summary>
            [JsonProperty(PropertyName = "customer-no")]
            public string customer_no;

            /// <summary>
            /// Die Mitarbeitersignatur
            /// </summary>
            [JsonProperty(PropertyName = "signature")]
            public string signature;

            /// <summary>
            /// Konstruktor
            /// </summary>
            /// <param name="customer_no">die Debitorennummer</param>
            /// <param name="signature">Die Signatur des scannenden Mitarbeiters</param>
            public CustomerInfo(string customer_no, string signature)
            {
                this.customer_no = customer_no;
                this.signature = signature;
            }
        }
    }
}
