using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Monosyne.Ext;
using Monosyne.Xml;
using Slots.Common.Payments;
using XLog;
using Slots.Common.Payments.Model;

namespace Slots.Common.Lobby.Model.Payments
{
    /// <summary>
    /// This class presents model of IPaymentPages.
    /// It is transformable XML tree between model and server response message. Tags names must be equal with XML tags names in server response (not compiled project code).
    /// </summary>
    public class PaymentPage : IPaymentPage
    {
	    private static readonly Logger Log = LogManager.Default.GetLogger("PaymentPage");
        public double trsMultiplier { get; set; }
        public int paymentPageId { get; set; }
        public string paymentPageName { get; set; }
        [System.Obsolete("This field is obsolete and will be removed after refactoring structure of response from server", false)]
        public string commonImageUrlXml { get; set; }
        public string localizedImageUrlXml { get; set; }
        public string paymentType { get; set; }

        public List<object> currencyInfos { get; set; }

        public PaymentAdditionalData additionalData { get; set; }
        public List<OptionModel> Options { get; set; }

        public PaymentType PaymentType => paymentType.ParseValuedEnum(PaymentType.Coins, true);

	    private static string GetValueFromXml(string xmlString, System.Func<Xml, string> xmlParser)
	    {
		    try
			{
				byte[] byteArray = Encoding.UTF8.GetBytes(xmlString);
				MemoryStream mstrm = new MemoryStream(byteArray.Length);
				mstrm.Write(byteArray, 0, byteArray.Length);
				mstrm.Seek(0, SeekOrigin.Begin);

				using (var xml = Xml.Load(mstrm))
				{
					return xmlParser(xml);
				}
			}
		    catch (System.BadImageFormatException)
		    {
			    return null;
		    }
		    // At the moment this is just a string with HTML encoding, 
		    // we can only log the null reference for incomplete XML
		    catch (System.NullReferenceException e)
		    {
			    Log.Error("XmlNode is missing or XML was corrupted completely", e);
			    return null;
		    }
	    }

        /// <summary>
        /// Method tries to parse localizedImageUrlXml and extracts URL from it.
        /// localizedImageUrlXml XML-structure may be changed.
        /// But in this moment XML structure my looks like
        /// HEADER
        /// <language>
        ///   <newPictures>
        ///     <small>...</small>
        ///   </newPictures>
        /// </language>"
        /// </summary>
        public string BackgroundUrl
        {
            get
            {
				if (localizedImageUrlXml != null)
				{
					return GetValueFromXml(localizedImageUrlXml, GetUrlFromXml);
				}
				return null;
            }
        }

		private readonly string[] _backgroundNodeNames = new[] { "language", "newPictures", "small" };

		private string GetUrlFromXml(Xml xml)
		{
			XmlNode node = xml.Root;

			foreach (var backgroundNodeName in _backgroundNodeNames)
			{
				var foundNode = node.Element(backgroundNodeName);
				if (foundNode == null)
				{
					Log.Error($"XmlNode with name = [{backgroundNodeName}] is missing");
					return null;
				}
				node = foundNode;
			}

			return node.Text;
		}

		public int PaymentPageId { get { return paymentPageId; } }
        public double TrsMultiplier { get { return trsMultiplier; } }
        public List<T> GetCurrencyInfos<T>() => currencyInfos?.OfType<T>()?.ToList();
    }
}
