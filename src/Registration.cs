/*
 * Two plain data classes carry license and product details as strings, with no logic of their own.
 * Each public property reads or writes its private backing field directly, with no validation,
 * conversion or shared state. Lisense holds the license record: product, plan, contact and machine
 * details, serial, dates, signature, status, offline key, product type and one support value per
 * mail file format. Product holds display text and links for a product.
 */
using System.Xml.Serialization;

namespace miveVan
{
    /// <summary>
    /// None of these fields has an initializer, so every getter returns null until its setter is
    /// called; callers must check for null before using a value.
    /// </summary>
    public class Lisense
    {
        private string _Product;
        private string _Plan;
        private string _email_id;
        private string _machine_id;
        private string _serial_no;

        /// <summary>
        /// Both dates are kept as raw text and nothing here parses or compares them, so any string
        /// is accepted and ordering checks such as start before expiry must be done by the code
        /// that reads them.
        /// </summary>
        private string _start_date;
        private string _expire_date;
        /// <summary>
        /// The signature, status and offline key are stored exactly as given; nothing in this class
        /// checks the signature against the other fields.
        /// </summary>
        private string _signature;
        private string _STATUS;
        private string _OffLineKey;

        private string _pd_type;
        private string _file_support_edb;
        private string _file_support_ost;
        private string _file_support_pst;
        private string _file_support_nsf;
        private string _file_support_mbox;
        private string _file_support_eml;
        private string _file_support_msg;



        public string Product
        {
            get { return _Product; }
            set { _Product = value; }
        }
        public string Plan
        {
            get { return _Plan; }
            set { _Plan = value; }
        }
        public string email_id
        {
            get { return _email_id; }
            set { _email_id = value; }
        }
        public string machine_id
        {
            get { return _machine_id; }
            set { _machine_id = value; }
        }
        public string serial_no
        {
            get { return _serial_no; }
            set { _serial_no = value; }
        }
        public string start_date
        {
            get { return _start_date; }
            set { _start_date = value; }
        }
        public string expire_date
        {
            get { return _expire_date; }
            set { _expire_date = value; }
        }
        public string signature
        {
            get { return _signature; }
            set { _signature = value; }
        }
        public string STATUS
        {
            get { return _STATUS; }
            set { _STATUS = value; }
        }
        public string OffLineKey
        {
            get { return _OffLineKey; }
            set { _OffLineKey = value; }
        }
        public string pd_type
        {
            get { return _pd_type; }
            set { _pd_type = value; }
        }
        /// <summary>
        /// The fileSupport properties expose the _file_support fields under different names, so
        /// code that reflects over public members sees fileSupportEDB rather than
        /// _file_support_edb. Each value is free text, so what counts as enabled, for example
        /// "true" or "1", is decided by the reader.
        /// </summary>
        public string fileSupportEDB
        {
            get { return _file_support_edb; }
            set { _file_support_edb = value; }
        }
        public string fileSupportOST
        {
            get { return _file_support_ost; }
            set { _file_support_ost = value; }
        }

        public string fileSupportPST
        {
            get { return _file_support_pst; }
            set { _file_support_pst = value; }
        }

        public string fileSupportNSF
        {
            get { return _file_support_nsf; }
            set { _file_support_nsf = value; }
        }


        public string fileSupportMBOX
        {
            get { return _file_support_mbox; }
            set { _file_support_mbox = value; }
        }

        public string fileSupportEML
        {
            get { return _file_support_eml; }
            set { _file_support_eml = value; }
        }

        public string fileSupportMSG
        {
            get { return _file_support_msg; }
            set { _file_support_msg = value; }
        }

    }
    /// <summary>
    /// Unlike Lisense, every field here starts as an empty string, so a new Product returns ""
    /// rather than null from each getter; a setter can still store null.
    /// </summary>
    public class Product
    {
        private string _pd_title = "";
        private string _pd_version = "";
        private string _pd_buyurl = "";
        private string _pd_sales = "";
        private string _pd_support = "";
        private string _pd_helpurl = "";
        private string _pd_support_url = "";
        private string _pd_about_url = "";
        private string _pd_contact_url = "";
        private string _pd_demo_url = "";

        public string pd_title
        {
            get { return _pd_title; }
            set { _pd_title = value; }
        }
        public string pd_version
        {
            get { return _pd_version; }
            set { _pd_version = value; }
        }
        public string pd_buyurl
        {
            get { return _pd_buyurl; }
            set { _pd_buyurl = value; }
        }
        public string pd_sales
        {
            get { return _pd_sales; }
            set { _pd_sales = value; }
        }
        public string pd_support
        {
            get { return _pd_support; }
            set { _pd_support = value; }
        }
        public string pd_helpurl
        {
            get { return _pd_helpurl; }
            set { _pd_helpurl = value; }
        }
        public string pd_support_url
        {
            get { return _pd_support_url; }
            set { _pd_support_url = value; }
        }
        public string pd_about_url
        {
            get { return _pd_about_url; }
            set { _pd_about_url = value; }
        }
        public string pd_contact_url
        {
            get { return _pd_contact_url; }
            set { _pd_contact_url = value; }
        }
        public string pd_demo_url
        {
            get { return _pd_demo_url; }
            set { _pd_demo_url = value; }
        }
    }
}
