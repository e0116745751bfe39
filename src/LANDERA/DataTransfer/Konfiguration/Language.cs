using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using LANDERA.DataTransfer.Properties;

namespace LANDERA.DataTransfer.Konfiguration
{
    /// <summary>
    /// Serialisierbare Konfigurationsklasse zur Speicherung von Kültursprachcode und Pfad zur Ressourcen-Datei im csv-format,
    /// repräsentiert eine verfügbare Übersetzung
    /// </summary>
    public class Language
    {
        //CLASS VARS
        /// <summary>
        /// Die Ressourcen dieser Übersetzung
        /// </summary>
        private Dictionary<string, string> UiTexts = null;

        /// <summary>
        /// Die Produktbezeichnungen dieser Übersetzung
        /// </summary>
        private Dictionary<string, string> ProductTexts = null;

        /// <summary>
        /// Die Kulturcodeinfo
        /// </summary>
        public CultureInfo Culture;

        /// <summary>
        /// Das Flaggenbild für diese Sprache
        /// </summary>
        public Image FlagIcon;
        
        /// <summary>
        /// Die Standardressourcen für die UI, falls keine entsprechende Resource in der ressourcen.language gegeben ist.
        /// </summary>
        public static Dictionary<string, string> DefaultUiTexts = new Dictionary<string, string>()
        {
            { "mi_File" , "File"} ,
            {"mi_End" , "Exit"} ,
            { "mi_Language" , "Language"} ,
            { "mi_About" , "?" } ,
            { "mi_Info" , "Info" },
            {"lbl_User" , "User" } ,
            {"lbl_Password" , "Password" } ,
            { "btn_Send" , "Send" } ,
            { "btn_Cancel" , "Cancel" } ,
            { "btn_del_row", "Delete Row" },
            { "ts_TransferStatus-Wait" , "Waiting for device connection" } ,
            { "ts_TransferStatus-Connected" , "Device conntected"} ,
            { "ts_TransferStatus-Transfering" , "Transfering Data" } ,
            { "ts_TransferStatus-Success" , "Transfer successfull" } ,
            { "ts_TransferStatus-Fail" , "Transfer failed" } ,
            { "dg_Data_Menge" , "Amount" } ,
            { "dg_Data_Artikelnummer" , "Item number" } ,
            { "dg_Data_Artikelbeschreibung" , "Item description" } ,
            {"mb_InvalidLanguageFile" , "The language file {0} contains invalid values."} ,
            {"mb_CultureNotAvailable" , "The culture named {0} does not exist on this system."} ,
            {"mb_ConfigDoesNotExist" , "There is no configuration file.\r\nApplication ends."} ,
            {"mb_ConfigDoesNotContainUrl" , "The configuration file does not contain a valid URL.\r\nApplication ends."} ,
            {"mb_ConfigfileContainsInvalidXml" , "The configuration file contains an invalid XML.\r\nApplication ends."} ,
            {"mb_selectOneRowOnly" , "Please select one row only."} ,
            {"mb_Cancel" , "Do you really want to discard all scanned data?"} ,
            {"mb_ShopConnectionFailed" , "Unable to connect to shop via url\r\n\"{0}\"\r\n\r\n{1}"} ,
            {"mb_OutOfMemory" , "Too many items. Out of memory!"} ,
            {"mb_UserOrPasswordEmpty" , "Username and password can not be empty!"} ,
            {"mb_NoReturnsWithoutSignature" , "Returns can not be processed if no signature is configured!"},
            {"llbl_Webshop" , ""},
        };

        /// <summary>
        /// Privater Konstruktor
        /// </summary>
        private Language()
        {
            // The default language has no UiTexts or ProductTexts. Control texts therefore come
            // from DefaultUiTexts, and product names are always "".
            Culture = CultureInfo.GetCultureInfo("en");
            try
            {
                // A missing flag resource or an object that is not an Image only leaves FlagIcon
                // unset.
                FlagIcon = (Image)Resources.ResourceManager.GetObject(this.Culture.TwoLetterISOLanguageName);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Erzeugt ein neues Language Objekt
        /// </summary>
        public static Language CreateDefaultLanguage()
        {
            return new Language();
        }
        
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="languageFilePath">Der Pfad der Sprachdatei.
        /// </param>
        public Language(string languageFilePath)
        {
            var file = new FileInfo(languageFilePath);
            // The extension check is case-sensitive, so a file ending in ".LANG" is rejected.
            if (!file.Exists || !file.Name.EndsWith(".lang"))
            {
                throw new InvalidLanguageFileException();
            }

            // The five characters of ".lang" are cut off and the rest is the culture name, so
            // "de-DE.lang" yields "de-DE". An unknown name throws here.
            CultureInfo c = CultureInfo.GetCultureInfo(file.Name.Substring(0, file.Name.Length - 5));

            this.Culture = c;
            
            // Syntax errors in the file propagate as InvalidConfigFileException carrying the path.
            UiTexts = KVFileParser.Parse(languageFilePath);

            //Flaggenbild neben Sprache anzeigen...
            try
            {
                FlagIcon = (Image)Resources.ResourceManager.GetObject(c.TwoLetterISOLanguageName);
            }
            catch (Exception)
            {
                FlagIcon = null;
            }


            //Produktübersetzungsdatei suchen, falls sie mit der Sprache existiert und laden - falls noch nicht dabei englische Artikelnamen laden.
            string productLangPath = Path.Combine(file.Directory.FullName, c.Name + ".products");
            // The product file is named after the culture's canonical name, for example
            // "de-DE.products", in the same folder as the .lang file.
            FileInfo productLangFile = new FileInfo(productLangPath);
            if (productLangFile.Exists)
            {
                ProductTexts = KVFileParser.Parse(productLangFile.FullName);
            }
            else
            {
                //englische Artikelnamen laden...
                productLangPath = Path.Combine(file.Directory.FullName, "en.products");
                // If neither the culture's file nor "en.products" exists, ProductTexts stays null
                // and every product name is "".
                productLangFile = new FileInfo(productLangPath);
                if (productLangFile.Exists)
                {
                    ProductTexts = KVFileParser.Parse(productLangFile.FullName);
                }
            }
        }


        /// <summary>
        /// Liefert den Text des angefragten Controls
        /// </summary>
        /// <param name="controlName">Name des Controls, dessen Text angefragt ist</param>
        /// <returns>Den Text des Controls in der gewählten Sprache</returns>
        public string GetControlText(string controlName)
        {
            // Lookup order is the loaded translation, then the built-in English defaults, then "".
            // A missing key never throws.
            if (this.UiTexts != null && UiTexts.ContainsKey(controlName))
            {
                return this.UiTexts[controlName];
            }
            else if (DefaultUiTexts.ContainsKey(controlName))
            {
                return DefaultUiTexts[controlName];
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Liefert den Text des angefragten Controls
        /// </summary>
        /// <param name="controlName">Name des Controls, dessen Text angefragt ist</param>
        /// <returns>Den Text des Controls in der gewählten Sprache</returns>
        public string GetControlText(string controlName, TransferStatus status )
        {
            // For example, ("ts_TransferStatus", TransferStatus.Success) looks up
            // "ts_TransferStatus-Success".
            string key = controlName + "-" + status.ToString();

            if (this.UiTexts != null && UiTexts.ContainsKey(key))
            {
                return this.UiTexts[key];
            }
            else if (DefaultUiTexts.ContainsKey(key))
            {
                return DefaultUiTexts[key];
            }
            else
            {
                return "";
            }
        }
        
        /// <summary>
        /// Liefert die Artikelbezeichnung zur Artikelnummer zurück,
        /// falls keine entsprechende Übersetzung in der Datei <code>products</code> gefunden wird,
        /// wird ein Leerstring zurückgeliefert.
        /// </summary>
        /// <param name="productNumber">Die Artikelnummer</param>
        /// <returns>Die Artikelbezeichnung in der gewählten Sprache.</returns>
        public string GetProductName(string productNumber)
        {
            // The product number must match the key exactly as parsed, including any spaces around
            // '='.
            if (ProductTexts != null && ProductTexts.ContainsKey(productNumber))
            {
                return ProductTexts[productNumber];
            }
            return "";
        }
    }
}
