/*
 * Checks that licence and product records survive an XML serialization round trip. Values that
 * were set come back unchanged. Unset licence fields read back as null, while unset product fields
 * read back as empty strings.
 */
using System.IO;
using System.Xml.Serialization;
using miveVan;
using Xunit;

namespace Tests
{
    public class RegistrationTests
    {
        static T RoundTrip<T>(T value)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, value);
            // Deserializes the very text just written, so any field the serializer skips or
            // changes shows up in the asserts below.
            return (T)serializer.Deserialize(new StringReader(writer.ToString()));
        }

        [Fact]
        public void LisenseAndProductComeBackFromXml()
        {
            Lisense licence = RoundTrip(new Lisense { serial_no = "SN-42", fileSupportPST = "yes" });
            Assert.Equal("SN-42", licence.serial_no);
            Assert.Equal("yes", licence.fileSupportPST);
            Assert.Null(licence.email_id);
            Assert.Null(licence.fileSupportMSG);

            Product product = RoundTrip(new Product { pd_title = "Mail Tool", pd_buyurl = "http://buy.example/" });
            Assert.Equal("Mail Tool", product.pd_title);
            Assert.Equal("http://buy.example/", product.pd_buyurl);
            // Unlike the licence, the product's unset fields are expected as empty strings, not
            // null.
            Assert.Equal("", product.pd_version);
            Assert.Equal("", product.pd_demo_url);
        }
    }
}
