// Stand-in für den Shop, den es hier nicht gibt: ein kleiner HTTP-Server auf localhost, der
// die Warenkörbe im Speicher hält. Aufruf: ShopServer.exe [Port] [E-Mail] [Passwort]
//   POST {base}/hotRestApi/barcodes/updateCart  Formularfeld data = JSON von TransferData
//   GET  {base}/customer/account/login          eine einfache Seite für den Link im Programm
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ShopServer
{
    public class Program
    {
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
            var shop = new Program(args.Length > 1 ? args[1] : "kunde@example.com", args.Length > 2 ? args[2] : "geheim");
            var listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Start();
            Console.WriteLine("Shop listening on http://localhost:" + port + "/");
            shop.Serve(listener);
        }

        private readonly string _email;
        private readonly string _password;

        /// <summary>
        /// Warenkörbe und Rücksendungen je Kundennummer: Barcode → Anzahl
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, int>> _carts = new Dictionary<string, Dictionary<string, int>>();
        private readonly Dictionary<string, Dictionary<string, int>> _returns = new Dictionary<string, Dictionary<string, int>>();

        public Program(string email, string password)
        {
            _email = email;
            _password = password;
        }

        /// <summary>
        /// Beantwortet Anfragen, bis der Listener gestoppt wird
        /// </summary>
        public void Serve(HttpListener listener)
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                Handle(context);
            }
        }

        private void Handle(HttpListenerContext context)
        {
            // Die Basis-URL des Programms endet auf '/', daher kommen doppelte Schrägstriche an.
            string path = Regex.Replace(context.Request.Url.AbsolutePath, "/+", "/");
            string body;
            string contentType = "application/json";
            int status = 200;

            if (context.Request.HttpMethod == "POST" && path == "/hotRestApi/barcodes/updateCart")
            {
                string form = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                body = JsonConvert.SerializeObject(UpdateCart(JObject.Parse(HttpUtility.ParseQueryString(form)["data"])));
            }
            else if (context.Request.HttpMethod == "GET" && path == "/customer/account/login")
            {
                contentType = "text/html";
                body = "<html><body><h1>Shop</h1><p>Customer login</p></body></html>";
            }
            else
            {
                status = 404;
                body = JsonConvert.SerializeObject(new { success = false, message = "Not found." });
            }

            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType + "; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private object UpdateCart(JObject data)
        {
            if ((string)data["login"]["email"] != _email || (string)data["login"]["password"] != _password)
            {
                return new { success = false, message = "Invalid login or password." };
            }

            string customerNo = (string)data["customer-info"]["customer-no"];
            var orders = data["barcodes-orders"].Values<string>().ToList();
            var returns = data["barcodes-returns"].Values<string>().ToList();
            Add(_carts, customerNo, orders, "Cart of customer " + customerNo + " (signature " + (string)data["customer-info"]["signature"] + "):");
            Add(_returns, customerNo, returns, "Returns of customer " + customerNo + ":");

            return new { success = true, message = orders.Count + " items added to the cart, " + returns.Count + " returns recorded." };
        }

        /// <summary>
        /// Zählt die Barcodes zur Liste des Kunden und gibt die Liste aus
        /// </summary>
        private static void Add(Dictionary<string, Dictionary<string, int>> lists, string customerNo, List<string> barcodes, string title)
        {
            if (!lists.ContainsKey(customerNo))
            {
                lists[customerNo] = new Dictionary<string, int>();
            }
            foreach (string barcode in barcodes)
            {
                int count;
                lists[customerNo].TryGetValue(barcode, out count);
                lists[customerNo][barcode] = count + 1;
            }

            Console.WriteLine(title);
            foreach (var item in lists[customerNo])
            {
                Console.WriteLine("  " + item.Value + " x " + item.Key);
            }
        }
    }
}
